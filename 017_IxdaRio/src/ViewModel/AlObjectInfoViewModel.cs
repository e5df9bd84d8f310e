/*
 * Shows one application object as a leaf node of the file tree. It exposes the object's type text,
 * numeric id and name as strings for binding, and offers commands to go to its declaration and to
 * copy "type name" to the clipboard. The constructor keeps the workspace and info, and builds a
 * qualified reference that pairs the module id with the object's name reference. The properties
 * are worked out again from the info on every read, and Id and Name give null when no value can be
 * found.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan.Syntax;
using Vallavan.Workspace;
using IxdaRio.Controls;

namespace IxdaRio.ViewModel {
  [Serializable()]
    public partial class AlObjectInfoViewModel : FileTreeNodeViewModel
    {
        internal AlObjectInfo info;

        internal IAppWorkspace context;

        internal QualifiableObjectReference qualifiableObjectRef;

        public AlObjectInfoViewModel(IAppWorkspace context, Guid moduleId, AlObjectInfo info)
        {
            this.context = context;
            this.info = info;
            // The module id is always wrapped as ValueSome, so the stored reference is qualified
            // by the given module.
            this.qualifiableObjectRef = new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(moduleId), info.NameReference);
        }

        /// <summary>
        /// An object is a leaf of the file tree.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<FileTreeNodeViewModel> GenerateChildren() =>
            System.Linq.Enumerable.Empty<FileTreeNodeViewModel>();

        public string TypeName
        {
            get
            {
                var typeName = info.NameReference.Type;
                return typeName.ToText();
            }
        }
        public string Id
        {
            get
            {
                var idReference = info.IdReference;
                // IdReference is nullable here. It is turned into an F# value option so it can be
                // piped through ValueOption.Bind and Map.
                var reference = idReference == null
                    ? FSharpValueOption<ObjectReference>.ValueNone
                    : FSharpValueOption<ObjectReference>.NewValueSome(idReference.Value);

                // Bind pulls out the numeric id, which may itself be absent, and Map formats it.
                // For example, an id of 50000 becomes "50000", while an absence at either step
                // leaves ValueNone.
                var id = ValueOption.Map(
                    FSharpFunc<int, string>.FromConverter(number => number.ToString()),
                    ValueOption.Bind(
                        FSharpFunc<ObjectReference, FSharpValueOption<int>>.FromConverter(name => name.Reference.Id()),
                        reference));

                // A missing id becomes null rather than an empty string.
                return ValueOption.DefaultValue<string>(null, id);
            }
        }
        public string Name
        {
            get
            {
                var name = ValueOption.DefaultValue<string>(null, info.NameReference
                                                                      .Reference
                                                                      .TryGetName());

                return name;
            }
        }
        /// <summary>
        /// No can-execute predicate is passed. Delay postpones the GoToDeclaration call until the
        /// async runs, rather than when the computation is built.
        /// </summary>
        public ICommand GoToObjectCommand => FuncCommand
            .New(FSharpFunc<object, FSharpAsync<Unit>>.FromConverter((_) =>
                ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter((__) =>
                        GoToDeclaration(null)))));
        /// <summary>
        /// The copy command is enabled only when both TypeName and Name are non-null, so the copied
        /// text never has a missing half.
        /// </summary>
        public ICommand CopyToClipboardCommand => FuncCommand.New(FSharpFunc<object, bool>.FromConverter((_) => null != TypeName && null != Name),
                                                                  FSharpFunc<object, FSharpAsync<Unit>>.FromConverter((_) =>
                                                                      ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter((__) =>
                                                                          {
                                                                              Clipboard.SetText(TypeName + " " + Name);
                                                                              // The clipboard write happens at once, and Zero then
                                                                              // yields a finished unit async.
                                                                              return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                                                                          })))
                                                                 );
    }
}
