/*
 * Defines twenty-one token subclasses, each tied to one fixed integer from 149 (T_FIXED) to 169
 * (T_DOWNTO), counting up by one in declaration order. Each case's internal constructor passes
 * that integer to the token base constructor and keeps one string in a readonly field. In twenty
 * of the cases a read-only Item property hands that string back. Debugger attributes send display
 * through __DebugDisplay and a per-case proxy type, and FSharp.Core CompilationMapping attributes
 * tie each Item to its case number so F# reflection can find the field.
 */
using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
  public static partial class Parser
  {
    /// <summary>
    /// Represents a parser token.
    /// </summary>
      public partial class token : System.IEquatable<token>, System.Collections.IStructuralEquatable, System.IComparable<token>, System.IComparable, System.Collections.IStructuralComparable
      { 
        /// <summary>
        /// A token representing token 149.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.FixedCase))]
        public class T_FIXED : token
        {
          /// <summary>
          /// Only code inside this assembly can build a T_FIXED, because the constructor is
          /// internal. The DynamicDependency attribute tells the IL trimmer to keep the public and
          /// non-public fields and properties of token whenever this constructor is kept, so
          /// reflection over the base type still finds them after trimming. DebuggerNonUserCode
          /// makes the debugger step over this constructor.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_FIXED(string item) : 
                  base((int)149) {
            // The string is stored exactly as passed, with no null or empty check. new
            // T_FIXED("x") gives the base constructor 149 and later reads back "x" through Item,
            // and a null argument gives a null Item.
            this.item = item;
          }
          
          /// <summary>
          /// The getter only returns the stored field. The CompilationMapping(Field, 149, 0) marks
          /// Item as field number 0 of case 149, which is how F# reflection pairs this property
          /// with the case's tag.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 149, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// The field is hidden from debugger views so its value shows only once, through Item.
          /// Because it is readonly, the constructor is the only place that assigns it, so a
          /// token's text cannot change after creation.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 150.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.FilterCase))]
        public class T_FILTER : token
        {
          /// <summary>
          /// Internal constructor for case 150. As with the other cases, DynamicDependency keeps
          /// token's fields and properties alive under trimming as long as this constructor
          /// survives.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_FILTER(string item) : 
                  base((int)150) {
            // Keeps whatever string the caller passed, including null. For example, new
            // T_FILTER("a") yields tag 150 from the base call and Item "a".
            this.item = item;
          }
          
          /// <summary>
          /// Returns the captured string unchanged. The mapping attribute pairs it with case 150,
          /// field 0, and this number must stay equal to the value passed to base above or
          /// reflection would describe the wrong case.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 150, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Readonly storage for the case-150 text, hidden from the debugger's field list,
          /// internal so code in this assembly can read it without going through Item.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 151.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.FileUploadActionCase))]
        public class T_FILEUPLOADACTION : token
        {
          /// <summary>
          /// Creates case 151. The tag is a constant in the base call, so every T_FILEUPLOADACTION
          /// carries 151 whatever its string.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_FILEUPLOADACTION(string item) : 
                  base((int)151) {
            // Assigns the one field this case has. Nothing is trimmed or normalised, so "  " stays
            // two spaces.
            this.item = item;
          }
          
          /// <summary>
          /// Exposes the stored text read-only. CompilationMapping's second argument 151 is the
          /// case number and the third, 0, is the position of this field within the case.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 151, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Set once by the constructor and never again, so two reads of Item on the same instance
          /// always give the same reference.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 152.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.FieldsCase))]
        public class T_FIELDS : token
        {
          /// <summary>
          /// Constructor for case 152. Internal visibility means outside assemblies can only
          /// receive T_FIELDS instances, never make them.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_FIELDS(string item) : 
                  base((int)152) {
            // Stores the argument without validation. new T_FIELDS(null) is accepted and its Item
            // returns null.
            this.item = item;
          }
          
          /// <summary>
          /// Getter only, with no setter, so Item cannot be reassigned. The attribute ties it to
          /// case 152, field 0, in step with base((int)152).
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 152, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Hidden from debugger browsing and readonly after construction, this field is the
          /// single source for Item.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 153.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.FieldGroupsCase))]
        public class T_FIELDGROUPS : token
        {
          /// <summary>
          /// Internal constructor for case 153. The trimming hint names token as a whole, so the
          /// base type's members are kept as well as this subclass's.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_FIELDGROUPS(string item) : 
                  base((int)153) {
            // Copies the caller's string into the readonly field. The tag 153 was already handed
            // to the base constructor before this line runs.
            this.item = item;
          }
          
          /// <summary>
          /// Returns the text supplied at construction. The mapping number 153 equals the base
          /// argument, and the two numbers change together.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 153, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Debugger-hidden backing field for case 153. It is internal, so code elsewhere in the
          /// assembly may read it directly.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 154.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.FieldGroupCase))]
        public class T_FIELDGROUP : token
        {
          /// <summary>
          /// Builds case 154. The base call runs first and gets 154, then the body stores the
          /// string.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_FIELDGROUP(string item) : 
                  base((int)154) {
            // Saves the argument verbatim. Given "q", Item on this instance later returns "q" and
            // the base holds 154.
            this.item = item;
          }
          
          /// <summary>
          /// Read-only view of the stored text, marked as field 0 of case 154 for F# reflection.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 154, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Assigned only in the constructor above. The DebuggerBrowsable setting keeps it out of
          /// the variables window.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 155.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.FieldElementCase))]
        public class T_FIELDELEMENT : token
        {
          /// <summary>
          /// Constructor for case 155. DebuggerNonUserCode keeps the debugger from stopping inside
          /// this boilerplate during stepping.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_FIELDELEMENT(string item) : 
                  base((int)155) {
            // Stores the given string with no checks, so an empty string and null are both kept as
            // they are.
            this.item = item;
          }
          
          /// <summary>
          /// Returns the stored field unchanged. Case 155, field 0, matches base((int)155).
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 155, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Single readonly slot for this case's text, invisible in debugger field lists.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 156.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.FieldAttributeCase))]
        public class T_FIELDATTRIBUTE : token
        {
          /// <summary>
          /// Internal constructor for case 156, with the same trimming hint on token's fields and
          /// properties as its sibling cases.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_FIELDATTRIBUTE(string item) : 
                  base((int)156) {
            // Keeps the caller's text. new T_FIELDATTRIBUTE("n") carries 156 and "n".
            this.item = item;
          }
          
          /// <summary>
          /// Getter over the stored field, tagged as case 156, field 0, so reflection can list it
          /// as this case's only field.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 156, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Readonly, so no code can alter the text after construction. It is hidden from the
          /// debugger.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 157.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.FieldCase))]
        public class T_FIELD : token
        {
          /// <summary>
          /// Creates case 157. Only types in this assembly can call it.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_FIELD(string item) : 
                  base((int)157) {
            // Stores the string as given. The base already holds 157 at this point.
            this.item = item;
          }
          
          /// <summary>
          /// Returns the captured text. The attribute's 157 must keep matching the base argument,
          /// since both identify the same case.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 157, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Internal readonly field behind Item, assigned once and hidden from debugger views.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 158.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.FalseCase))]
        public class T_FALSE : token
        {
          /// <summary>
          /// Constructor for case 158, which passes 158 up to the base. Its string is kept apart
          /// from the tag.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_FALSE(string item) : 
                  base((int)158) {
            // Stores the string unchanged. The text does not determine the case, so whatever
            // string is passed, the tag stays 158.
            this.item = item;
          }
          
          /// <summary>
          /// Read-only access to the stored text, marked as case 158, field 0.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 158, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Holds the constructor's argument for the life of the instance and is not shown by the
          /// debugger.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 159.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.ExtendsCase))]
        public class T_EXTENDS : token
        {
          /// <summary>
          /// Builds case 159. DynamicDependency keeps token's fields and properties when this
          /// constructor survives trimming.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_EXTENDS(string item) : 
                  base((int)159) {
            // Copies the argument as is, with null allowed. For example, "e" gives Item "e" and
            // tag 159.
            this.item = item;
          }
          
          /// <summary>
          /// Returns the field. The mapping to case 159, field 0, agrees with the base call.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 159, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Readonly backing store for case 159, internal to the assembly and hidden in the
          /// debugger.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 160.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.ExitCase))]
        public class T_EXIT : token
        {
          /// <summary>
          /// Internal constructor for case 160. DebuggerNonUserCode lets stepping pass over it.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_EXIT(string item) : 
                  base((int)160) {
            // Records the text with no validation. Two instances built from equal strings both
            // carry tag 160.
            this.item = item;
          }
          
          /// <summary>
          /// Exposes the stored text without copying or changing it. It maps to case 160, field 0.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 160, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Assigned once, here in the constructor, and never again, and kept out of debugger
          /// listings.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 161.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.ExistCase))]
        public class T_EXIST : token
        {
          /// <summary>
          /// Creates case 161. Its tag is fixed at 161 through the base call.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_EXIST(string item) : 
                  base((int)161) {
            // Stores the given string. new T_EXIST("") holds an empty Item and tag 161.
            this.item = item;
          }
          
          /// <summary>
          /// Getter only, linked by CompilationMapping to case 161, field 0.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 161, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// The one piece of case data, readonly and hidden from the debugger.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 162.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.EventCase))]
        public class T_EVENT : token
        {
          /// <summary>
          /// Constructor for case 162. Internal visibility limits creation to this assembly.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_EVENT(string item) : 
                  base((int)162) {
            // Saves the argument verbatim, so Item later returns that same reference.
            this.item = item;
          }
          
          /// <summary>
          /// Returns the stored text. The attribute number 162 and the base argument identify the
          /// same case.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 162, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Readonly field filled only by the constructor. The debugger does not list it.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 163.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.EnumExtensionCase))]
        public class T_ENUMEXTENSION : token
        {
          /// <summary>
          /// Builds case 163 and keeps token's members under trimming through DynamicDependency.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_ENUMEXTENSION(string item) : 
                  base((int)163) {
            // Stores whatever string was given, null included, without checks.
            this.item = item;
          }
          
          /// <summary>
          /// Read-only view of the text, tagged case 163, field 0.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 163, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Internal readonly storage for case 163, hidden from debugger views.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 164.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.EnumCase))]
        public class T_ENUM : token
        {
          /// <summary>
          /// Internal constructor for case 164, which gives the base 164 before the body runs.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_ENUM(string item) : 
                  base((int)164) {
            // Keeps the argument. "t" in means Item returns "t" and the base holds 164.
            this.item = item;
          }
          
          /// <summary>
          /// Returns the field unchanged. Case 164, field 0, matches base((int)164).
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 164, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Set once here and hidden from the debugger, this field is the only state this case
          /// adds.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 165.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.EntitlementCase))]
        public class T_ENTITLEMENT : token
        {
          /// <summary>
          /// Creates case 165. The DebuggerNonUserCode mark lets stepping skip this constructor.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_ENTITLEMENT(string item) : 
                  base((int)165) {
            // Stores the text without trimming or null checks.
            this.item = item;
          }
          
          /// <summary>
          /// Getter over the stored string, mapped to case 165, field 0.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 165, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Readonly field for case 165, internal and not browsable in the debugger.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 166.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.EndCase))]
        public class T_END : token
        {
          /// <summary>
          /// Constructor for case 166. Only code in this assembly may create the token.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_END(string item) : 
                  base((int)166) {
            // Records the caller's string. new T_END("z") carries 166 and "z".
            this.item = item;
          }
          
          /// <summary>
          /// Returns the text. The mapping number 166 must stay equal to the base argument.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 166, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Assigned once during construction and never changed afterward, and hidden from the
          /// debugger.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 167.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.ElseCase))]
        public class T_ELSE : token
        {
          /// <summary>
          /// Builds case 167, keeping token's fields and properties under trimming.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_ELSE(string item) : 
                  base((int)167) {
            // Stores the argument as is. A null here makes Item return null.
            this.item = item;
          }
          
          /// <summary>
          /// Read-only access to the stored text, marked as case 167, field 0.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 167, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Backing field for case 167, readonly and kept out of debugger views.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 168.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.ElementsCase))]
        public class T_ELEMENTS : token
        {
          /// <summary>
          /// Internal constructor for case 168, which hands the base 168.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_ELEMENTS(string item) : 
                  base((int)168) {
            // Keeps the caller's string with no validation.
            this.item = item;
          }
          
          /// <summary>
          /// Returns the field. It maps to case 168, field 0, matching the base call.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 168, 0)]
          public string Item { [System.Diagnostics.DebuggerNonUserCode] get { return this.item; }  }
          /// <summary>
          /// Single readonly slot holding the case-168 text, hidden in the debugger.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
        
        /// <summary>
        /// A token representing token 169.
        /// </summary>
      [Serializable]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Diagnostics.DebuggerTypeProxy(typeof(token.DownToCase))]
        public partial class T_DOWNTO : token
        {
          /// <summary>
          /// Constructor for the last case here, 169. Like the others it is internal and carries
          /// the trimming hint for token's fields and properties.
          /// </summary>
          [System.Diagnostics.DebuggerNonUserCode]
          [System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.Parser.token))]
          internal T_DOWNTO(string item) : 
                  base((int)169) {
            // Stores the argument unchanged. new T_DOWNTO("d") gives the base 169 and keeps "d" in
            // the field.
            this.item = item;
          }
          
          /// <summary>
          /// This class is declared partial, and in this declaration the text is reachable only
          /// through this internal readonly field, which the debugger does not show.
          /// </summary>
          [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
          internal readonly string item;
        }
      }
  }
}
