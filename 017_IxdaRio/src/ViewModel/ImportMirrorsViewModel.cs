/*
 * Holds the candidate mirrors for import and a closeWindow function, and exposes an import command
 * whose execute and can-execute handlers both receive this instance.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using static Vallavan.Basis.Text;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxdaRio.ViewModel;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    [Serializable]
    [AllowNullLiteral]
    public class ImportMirrorsViewModel : ViewModel {
        internal ObservableCollection<ImportMirrorViewModel> mirrorImportCandidates;
        internal FSharpFunc<Unit, Unit> closeWindow;
        /// <summary>
        /// Each read of ImportCommand builds a new FuncCommand.
        /// </summary>
        public ICommand ImportCommand => new FuncCommand(new AttributeFilters.MirrorClosures.ImportExecuteHandler(this), new AttributeFilters.MirrorClosures.ImportCanExecuteHandler(this));

    }    
}
