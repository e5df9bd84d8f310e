/*
 * Wraps one system function definition as a tree node, exposing its name, a Chosen flag written
 * through the base class Set helper, and a CRUD group label with a matching sort key.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using System.Collections.Immutable;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.Msagl.Core.Geometry.Curves;
using Microsoft.Msagl.Drawing;

using System.Xml.XPath;
using Vallavan.Syntax;
#nullable enable
namespace IxdaRio.ViewModel
{
    [Serializable]
    public class SystemFunctionViewModel : TreeNodeViewModel
    {
        internal SystemFunctionDefinition systemFunction;
        internal SystemFunctionSearchViewModel parent;
        internal bool chosen;

        public SystemFunctionViewModel(SystemFunctionDefinition systemFunction)
        {
            this.systemFunction = systemFunction;
        }

        public SystemFunctionDefinition Function => this.systemFunction;

        public string Name => this.systemFunction.Name;

        /// <summary>
        /// Whether the function is picked for the usage search.
        /// </summary>
        public bool Chosen
        {
            get => this.chosen;
            set => this.Set(ref this.chosen, value, nameof(Chosen));
        }
        /// <summary>
        /// A null Crud gives "Other"; any tag besides Read, Update and Delete, Create included,
        /// falls to "Create".
        /// </summary>
        public string CrudGroup =>
            this.systemFunction.Crud switch
            {
                null => "Other",
                var crud => crud.Value.Tag switch
                {
                    Crud.Tags.Read => "Read",
                    Crud.Tags.Update => "Update",
                    Crud.Tags.Delete => "Delete",
                    _ => "Create",
                },
            };
        /// <summary>
        /// Keys follow the same tag mapping as CrudGroup, so the groups sort Create 0, Read 1,
        /// Update 2, Delete 3. Functions with no Crud get int.MaxValue and land after every grouped
        /// function.
        /// </summary>
        public int GroupSort =>
            this.systemFunction.Crud switch
            {
                null => int.MaxValue,
                var crud => crud.Value.Tag switch
                {
                    Crud.Tags.Read => 1,
                    Crud.Tags.Update => 2,
                    Crud.Tags.Delete => 3,
                    _ => 0,
                },
            };
    }
}
