namespace Vallavan.Syntax {
  using System;
  using Microsoft.FSharp.Core;
  using System.Diagnostics.CodeAnalysis;
  using System.Diagnostics;
  public static partial class Parser {
    public partial class token : IEquatable<token>, global::System.Collections.IStructuralEquatable, IComparable<token>, global::System.IComparable, global::System.Collections.IStructuralComparable {
      
      public partial class T_QUERY : token {
        
        [CompilationMapping(SourceConstructFlags.Field, 107, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(ProtectedCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_PROTECTED : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_PROTECTED(string item) : base(108) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 108, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(ProfileExtensionCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_PROFILEEXTENSION : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_PROFILEEXTENSION(string item) : base(109) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 109, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(ProfileCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_PROFILE : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_PROFILE(string item) : base(110) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 110, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(ProcedureCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_PROCEDURE : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_PROCEDURE(string item) : base(111) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 111, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(PermissionSetExtensionCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_PERMISSIONSETEXTENSION : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_PERMISSIONSETEXTENSION(string item) : base(112) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 112, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(PermissionSetCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_PERMISSIONSET : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_PERMISSIONSET(string item) : base(113) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 113, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(PartCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_PART : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_PART(string item) : base(114) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 114, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(PageExtensionCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_PAGEEXTENSION : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_PAGEEXTENSION(string item) : base(115) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 115, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(PageCustomizationCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_PAGECUSTOMIZATION : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_PAGECUSTOMIZATION(string item) : base(116) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 116, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(PageCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_PAGE : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_PAGE(string item) : base(117) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 117, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(OrderCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_ORDER : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_ORDER(string item) : base(118) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 118, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(OrCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_OR : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_OR(string item) : base(119) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 119, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(OptionCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_OPTION : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_OPTION(string item) : base(120) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 120, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(OfCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_OF : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_OF(string item) : base(121) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 121, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(NotCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_NOT : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_NOT(string item) : base(122) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 122, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(NamespaceCase))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_NAMESPACE : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_NAMESPACE(string item) : base(123) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 123, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(MoveLastToken))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_MOVELAST : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_MOVELAST(string item) : base(124) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 124, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(MoveFirstToken))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_MOVEFIRST : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_MOVEFIRST(string item) : base(125) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 125, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(MoveBeforeToken))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_MOVEBEFORE : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_MOVEBEFORE(string item) : base(126) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 126, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(MoveAfterToken))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public class T_MOVEAFTER : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(token))]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal T_MOVEAFTER(string item) : base(127) {
          this.item = item;
        }
        [CompilationMapping(SourceConstructFlags.Field, 127, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Item {
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          get {
            return this.item;
          }
        }

      }
      
      [global::System.Serializable]
      [global::System.Runtime.CompilerServices.SpecialName]
      [global::System.Diagnostics.DebuggerTypeProxy(typeof(ModifyToken))]
      [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
      
      public partial class T_MODIFY : token {
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        
        internal readonly string item;

      }

    }
  }
}
