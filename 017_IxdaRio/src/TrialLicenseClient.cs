/*
 * Wraps a trial-licence service and reports its outcome as one of three cases: Ok, LicenseExists,
 * or Failed with a message. RequestTrialLicense builds the library's arguments and blocks until
 * the library's asynchronous request finishes. It then maps the library's result onto the local
 * Response, and any exception is logged and turned into Failed. RequestNexusSubscriberLicense
 * posts a JSON string to the site's trial licence service address and returns the raw response
 * text. Response values compare, order and hash by case first and then by message.
 */
namespace IxdaRio
{
    using System;
    using System.Collections;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    public static class TrialLicenseClient
    {
        /// <summary>
        /// The internal constructor keeps outside code from adding cases. Ok and LicenseExists are
        /// shared single instances, while each NewFailed call makes a new object, so equality is
        /// decided by Tag and message rather than by reference.
        /// </summary>
        [Serializable]
        public abstract class Response : IEquatable<Response>, IStructuralEquatable, IComparable<Response>, IComparable, IStructuralComparable
        {
            private static readonly Response uniqueOk = new OkCase();
            private static readonly Response uniqueLicenseExists = new LicenseExistsCase();

            internal Response()
            {
            }

            public static Response Ok => uniqueOk;

            public bool IsOk => this is OkCase;

            public static Response LicenseExists => uniqueLicenseExists;

            public bool IsLicenseExists => this is LicenseExistsCase;

            public static Response NewFailed(string msg) => new Failed(msg);

            public bool IsFailed => this is Failed;

            /// <summary>
            /// Tag numbers the cases Ok 0, LicenseExists 1 and Failed 2. CompareTo, Equals and the
            /// hash all depend on this numbering.
            /// </summary>
            public int Tag
            {
                get
                {
                    if (this is Failed)
                    {
                        return 2;
                    }

                    if (this is LicenseExistsCase)
                    {
                        return 1;
                    }

                    return 0;
                }
            }

            public override string ToString()
            {
                if (this is Failed failed)
                {
                    // A null message prints as Failed null, while a real one is quoted, for
                    // example Failed "timeout".
                    return failed.msg == null ? "Failed null" : "Failed \"" + failed.msg + "\"";
                }

                return this is LicenseExistsCase ? "LicenseExists" : "Ok";
            }

            /// <summary>
            /// Any value sorts after null. Different cases order by the difference of their tags,
            /// so Failed against Ok gives 2. Two Failed values order by ordinal message comparison,
            /// where a null message sorts first.
            /// </summary>
            public int CompareTo(Response obj)
            {
                if (obj == null)
                {
                    return 1;
                }

                int thisTag = this.Tag;
                int otherTag = obj.Tag;
                if (thisTag != otherTag)
                {
                    return thisTag - otherTag;
                }

                if (this is Failed thisFailed)
                {
                    return string.CompareOrdinal(thisFailed.msg, ((Failed)obj).msg);
                }

                return 0;
            }

            /// <summary>
            /// A non-Response argument makes the cast throw InvalidCastException, while null passes
            /// through and returns 1.
            /// </summary>
            public int CompareTo(object obj) => this.CompareTo((Response)obj);

            /// <summary>
            /// The comparer argument is not used, so ordering is always the tag and ordinal rule.
            /// </summary>
            public int CompareTo(object obj, IComparer comp) => this.CompareTo((Response)obj);

            /// <summary>
            /// Ok hashes to 0 and LicenseExists to 1, their tags. For Failed, (2 &lt;&lt; 6) + (2
            /// &gt;&gt; 2) is 128, so the hash is -1640531527 + messageHash + 128, wrapping on
            /// overflow. A null message counts as 0.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                if (this is Failed failed)
                {
                    int tag = 2;
                    int messageHash = failed.msg == null ? 0 : failed.msg.GetHashCode();
                    return unchecked(-1640531527 + (messageHash + ((tag << 6) + (tag >> 2))));
                }

                return this.Tag;
            }

            /// <summary>
            /// Sealed, so no case can make the hash disagree with Equals.
            /// </summary>
            public sealed override int GetHashCode() => this.GetHashCode(StructuralComparisons.StructuralEqualityComparer);

            public bool Equals(object obj, IEqualityComparer comp) => obj is Response other && this.Equals(other);

            public bool Equals(Response obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.Tag != obj.Tag)
                {
                    return false;
                }

                // The tags already match here, so casting obj to Failed cannot fail.
                if (this is Failed thisFailed)
                {
                    return string.Equals(thisFailed.msg, ((Failed)obj).msg);
                }

                return true;
            }

            public sealed override bool Equals(object obj) => obj is Response other && this.Equals(other);

            [Serializable]
            internal class OkCase : Response
            {
                internal OkCase()
                {
                }
            }

            [Serializable]
            internal class LicenseExistsCase : Response
            {
                internal LicenseExistsCase()
                {
                }
            }

            [Serializable]
            public class Failed : Response
            {
                private readonly string message;

                internal Failed(string msg)
                {
                    this.message = msg;
                }

                public string msg => this.message;
            }
        }

        /// <summary>
        /// Asks the trial licence service (the library's trial client) for a trial licence and
        /// waits for the answer. Any failure, cancellation included, is a Failed response.
        /// </summary>
        public static Response RequestTrialLicense(string name, string email, string company, string phone, string howDidYouLearn, string version, string machineCode, Serilog.ILogger logger)
        {
            try
            {
                var input = new Vallavan.Services.Trial.TrialLicenseClient.Arguments(name, email, company, phone, howDidYouLearn, version, machineCode);
                // Blocks the calling thread until the request completes. The two nulls pass no
                // timeout and no cancellation token.
                var response = Microsoft.FSharp.Control.FSharpAsync.RunSynchronously(Vallavan.Services.Trial.TrialLicenseClient.requestAsync(input, logger), null, null);
                if (response.IsOk)
                {
                    return Response.Ok;
                }

                if (response.IsLicenseExists)
                {
                    return Response.LicenseExists;
                }

                // Any result that is neither Ok nor LicenseExists is treated as Failed and keeps
                // its message. A failing cast here is caught below like any other error.
                return Response.NewFailed(((Vallavan.Services.Trial.TrialLicenseClient.Response.Failed)response).msg);
            }
            catch (Exception ex)
            {
                // Callers never see exceptions. They get Failed carrying the exception's message
                // instead.
                logger.Error(ex, "Trial license request failed");
                return Response.NewFailed(ex.Message);
            }
        }

        internal static async Task<string> RequestNexusSubscriberLicense(string requestContent, CancellationToken cancellationToken)
        {
            // A new client is created for each call and disposed when the block ends.
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                var content = new StringContent(requestContent, Encoding.UTF8, "application/json");
                // The token can cancel both the POST and the body read. The body is returned
                // whatever the status code.
                var httpResponse = await client.PostAsync(VallavanSite.Current.TrialLicenseService, content, cancellationToken);
                var stringResponse = await httpResponse.Content.ReadAsStringAsync(cancellationToken);
                return stringResponse;
            }
        }
    }
}
