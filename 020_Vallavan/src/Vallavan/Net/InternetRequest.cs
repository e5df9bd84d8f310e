/*
 * Models a request as either a Ping carrying a target Uri or an Http carrying a method and a Uri.
 * The base constructor is internal, so code outside the assembly builds instances only through
 * NewPing and NewHttp. FSharp.Core CompilationMapping attributes record each case number and field
 * position.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.NetworkInformation;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Net
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class InternetRequest
    {
        internal InternetRequest() { }

        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static InternetRequest NewPing(Uri item) => new Ping(item);
        public bool IsPing => this is Ping;

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static InternetRequest NewHttp(HttpMethod item1, Uri item2) => new Http(item1, item2);
        public bool IsHttp => this is Http;

        /// <summary>
        /// The tag comes from the runtime type: Http gives 1 and any other instance gives 0. These
        /// values match the case numbers on the factory attributes.
        /// </summary>
        public int Tag => this is Http ? 1 : 0;

        /// <summary>
        /// Formats the value with FSharp.Core's "%+A" pattern, giving structured text of the case
        /// and its fields.
        /// </summary>
        public override string ToString() =>
            ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<InternetRequest, string>>(
                new PrintfFormat<FSharpFunc<InternetRequest, string>, Unit, string, string, InternetRequest>("%+A")).Invoke(this);

        [Serializable]
        public class Ping : InternetRequest
        {
            internal readonly Uri item;

            internal Ping(Uri item)
            {
                // The Uri is stored as given, with no null or format check.
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            public Uri Item => item;
        }
        [Serializable]
        public class Http : InternetRequest
        {
            internal readonly HttpMethod item1;
            internal readonly Uri item2;

            internal Http(HttpMethod item1, Uri item2)
            {
                this.item1 = item1;
                this.item2 = item2;
            }
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            public HttpMethod Item1 => item1;
            /// <summary>
            /// The arguments mean case 1, field index 1, so this is the second field of Http.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            public Uri Item2 => item2;
        }
    }
}
