/*
 * Requests a trial license over HTTP and reduces the service's reply to one of three Response
 * cases: Ok, LicenseExists or Failed with a message. requestAsync wraps RequestCoreAsync in an F#
 * async that passes the running computation's cancellation token into the task. RequestCoreAsync
 * builds a Request from Arguments, adding product type 3 and a Pseudonymizer digest of
 * PrismEnv.CustomMachineCode, then serializes it to JSON and posts it. It then scans the reply for
 * a numeric rejectReason, all inside one telemetry activity. Any failure other than cancellation
 * ends as Response.Failed instead of an exception. Arguments, Request and Response define
 * structural equality, ordering and hashing over their fields.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.Basis.Crypto;
using IxdaRio;

namespace Vallavan.Services.Trial {
	/// <summary>
	/// A client for the trial license service.
	/// </summary>
	public static class TrialLicenseClient {
		/// <summary>
		/// Used as the prefix of every log message here and as the name handed to CreateHttpClient.
		/// </summary>
		internal const string descriptor = nameof(TrialLicenseClient);

		/// <summary>
		/// Fetches a trial license.
		/// </summary>
		/// <param name="input">The user-entered arguments.</param>
		/// <param name="logger">The logger for diagnostics.</param>
		public static FSharpAsync<Response> requestAsync(Arguments input, ILogger logger) =>
			ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Response>>.FromConverter(_ =>
				ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
					FSharpAsync.CancellationToken,
					FSharpFunc<CancellationToken, FSharpAsync<Response>>.FromConverter(cancellationToken =>
						FSharpAsync.AwaitTask(RequestCoreAsync(input, logger, cancellationToken))))));

		/// <summary>
		/// Does the whole round trip on one activity, which is disposed on return. Cancellation
		/// escapes as OperationCanceledException. Every other exception, including one rethrown
		/// from the parsing block, is turned into Failed by the outer catch.
		/// </summary>
		private static async Task<Response> RequestCoreAsync(Arguments input, ILogger logger, CancellationToken cancellationToken) {
			using var requestActivity = PrismTelemetry.activitySource.StartActivity("TrialLicenseClient.requestAsync", ActivityKind.Internal);

			try {
				// The user's fields are copied unchanged. Product type is fixed at 3, and
				// MachineCode2 receives the SHA-256 hex of PrismEnv.CustomMachineCode, so only
				// that digest goes into the request.
				var request = new Request(name: input.Name, email: input.Email, company: input.Company, phone: input.Phone, howDidYouLearn: input.HowDidYouLearn, 3, input.Version, input.MachineCode, Pseudonymizer.TransformFull(PrismEnv.CustomMachineCode));
				// Each request field, including the user's contact details and both machine codes,
				// becomes a tag on the activity, alongside the full JSON body tagged below.
				OpenTelemetryExtensions.SetTag(requestActivity, "user.name", request.Name);
				OpenTelemetryExtensions.SetTag(requestActivity, "user.company", request.Company);
				OpenTelemetryExtensions.SetTag(requestActivity, "user.email", request.Email);
				OpenTelemetryExtensions.SetTag(requestActivity, "user.phone", request.Phone);
				OpenTelemetryExtensions.SetTag(requestActivity, "user.how_did_you_learn", request.HowDidYouLearn);
				OpenTelemetryExtensions.SetTag(requestActivity, "prism.version", request.Version);
				OpenTelemetryExtensions.SetTag(requestActivity, "machinecode", request.MachineCode);
				OpenTelemetryExtensions.SetTag(requestActivity, "machinecode2", request.MachineCode2);

				string requestContent;
				{
					// The Web defaults would camel-case property names, but every Request property
					// has a JsonPropertyName attribute, so the keys stay Name, Email through
					// MachineCode2 as written. WriteIndented only adds whitespace.
					var jsonSerializerOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web)
					{
						WriteIndented = true
					};
					
					// Serializing to bytes and decoding once yields the single string that is both
					// tagged on the activity and posted, so the trace holds the exact body sent.
					var content = JsonSerializer.SerializeToUtf8Bytes(request, jsonSerializerOptions);
					requestContent = Encoding.UTF8.GetString(content);

					OpenTelemetryExtensions.SetTag(requestActivity, "request.content.json", requestContent);
				}

				// The client is disposed when the method ends. The Accept header goes into this
				// client's defaults, so it applies only to requests sent through it.
				using var http = VallavanSite.Current.CreateHttpClient(descriptor);

				http.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

				var httpContent = new StringContent(requestContent, Encoding.UTF8, "application/json");
				// The HTTP status is not inspected. Whatever body comes back is read as text and
				// decided only by its rejectReason. Network failures and cancellation surface as
				// exceptions from these awaits.
				var httpResponse = await http.PostAsync(VallavanSite.Current.TrialLicenseService, httpContent, cancellationToken);
				var stringResponse = await httpResponse.Content.ReadAsStringAsync(cancellationToken);

				{
					Response result;
					{
						// reason stays null unless a number follows a rejectReason key. name holds
						// the latest property name seen, so a later rejectReason overwrites an
						// earlier one, and in an array of numbers under that key the last number
						// wins. Example: {"rejectReason":2} sets name, then reads 2, which maps to
						// LicenseExists below.
						int? reason = null;
						string? name = null;
						var content = Encoding.UTF8.GetBytes(stringResponse);
						var reader = new Utf8JsonReader(content);

						try {
							// Malformed JSON makes Read throw a JsonException, which is handled by
							// the catch below like any other parsing error.
							while (reader.Read()) {
								// Logs every token at Debug level, which helps when a reply does
								// not have the expected shape.
								logger.Debug("{Descriptor:l} reading next response token {token}", descriptor, reader.TokenType);
								switch (reader.TokenType) {
									case JsonTokenType.PropertyName:
										name = reader.GetString();
										break;

									// GetInt32 throws FormatException for a number that has a
									// fraction or does not fit an int, for example 2.5. That
									// exception also goes to the catch below.
									case JsonTokenType.Number when name == "rejectReason":
										reason = reader.GetInt32();
										break;
								}
							}
						} catch (Exception ex) {
							// The raw body is logged only outside potential end-user environments.
							// Elsewhere the error reaches the log only once the outer catch
							// records it.
							if (!PrismEnv.IsPotentialEndUserEnvironment) {
								ILoggerExtensions.Error(logger, ex, "{Descriptor:l} failed reading response:\n{HttpResponse}", new object[] { descriptor, stringResponse });
							}
							// Rethrowing through ExceptionDispatchInfo keeps the original stack
							// trace. The outer catch then records the exception and returns
							// Failed("exception: " + message).
							ExceptionDispatchInfo.Throw(ex);
						}

						// The code is tagged before mapping, so the trace shows even codes that
						// fall through to the default case.
						if (reason is int code) {
							OpenTelemetryExtensions.SetTag(requestActivity, "response.reason.code", code);
							switch (code) {
								// Codes 0 and 2 are the two non-failure cases. Codes 1, 3 and 4
								// become Failed with fixed messages. Any other value, for example
								// 7, gives "unknown reason (reasonCode=7)".
								case 0:
									result = Response.Ok;
									break;
								case 1:
									result = Response.NewFailed("unknown error");
									break;
								case 2:
									result = Response.LicenseExists;
									break;
								case 3:
									result = Response.NewFailed("product not found");
									break;
								case 4:
									result = Response.NewFailed("server error");
									break;
								default: // unknown reason, shouldn't happen
									OpenTelemetryExtensions.SetTag(requestActivity, "response.reason.error", "UnknownReasonCode");
									result = Response.NewFailed($"unknown reason (reasonCode={code})");
									break;
							}
						} else {
							// Also reached when rejectReason is present but is not a JSON number,
							// such as a string or null, because only Number tokens are read.
							result = Response.NewFailed("no rejectReason in response");
						}
					}

					return result;
				}
			} catch (Exception ex) when (ex is not OperationCanceledException) {
				// The filter lets OperationCanceledException pass to the caller. Everything else,
				// from serialization, HTTP or parsing, is recorded on the activity, logged with
				// its message and returned as a Failed whose text starts with "exception: ".
				OpenTelemetryExtensions.RecordException(requestActivity, ex);
				ILoggerExtensions.Error(logger, ex, "{Descriptor:l} failed creating trial license: {Message}", new object[] { descriptor, ex.Message });
				return Response.NewFailed("exception: " + ex.Message);
			}
		}

		/// <summary>
		/// The arguments for the request.
		/// </summary>
		[Serializable]
		public sealed class Arguments : IEquatable<Arguments>, IStructuralEquatable, IComparable<Arguments>, IComparable, IStructuralComparable {
			/// <summary>
			/// These backing fields are read by the properties and, directly, by the equality,
			/// ordering and hashing members below. They are set only by the constructor.
			/// </summary>
			internal string name;
			internal string email;
			internal string company;
			internal string phone;
			internal string howDidYouLearn;
			internal string version;
			internal string machineCode;

			public Arguments(
				string name,
				string email,
				string company,
				string phone,
				string howDidYouLearn,
				string version,
				string machineCode
			) {
				// No value is checked. Nulls are stored as given, and the comparison, equality and
				// hashing members all accept null fields.
				this.name = name;
				this.email = email;
				this.company = company;
				this.phone = phone;
				this.howDidYouLearn = howDidYouLearn;
				this.version = version;
				this.machineCode = machineCode;
			}

			/// <summary>
			/// The name of the account holder.
			/// </summary>
			public string Name => name;

			/// <summary>
			/// The email of the account holder.
			/// </summary>
			public string Email => email;

			/// <summary>
			/// The company of the account holder.
			/// </summary>
			public string Company => company;

			/// <summary>
			/// A phone number for contacting the account holder.
			/// </summary>
			public string Phone => phone;

			/// <summary>
			/// The source the account holder learned about Vallavan Analyzer.
			/// </summary>
			public string HowDidYouLearn => howDidYouLearn;

			/// <summary>
			/// The requested version for the license.
			/// </summary>
			public string Version => version;

			/// <summary>
			/// The machine code.
			/// </summary>
			public string MachineCode => machineCode;

			/// <inheritdoc/>
			public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Arguments, string>>(new PrintfFormat<FSharpFunc<Arguments, string>, Unit, string, string, Arguments>("%+A")).Invoke(this);

			/// <summary>
			/// Compares fields one by one with ordinal comparison, in the order name, email,
			/// company, phone, howDidYouLearn, version, machineCode. The first unequal field
			/// decides, and a null sorts before any string. Example: names "A" and "B" give a
			/// negative result before email is looked at. A null obj makes this instance sort after
			/// it.
			/// </summary>
			public int CompareTo(Arguments? obj) {
				if (object.ReferenceEquals(this, obj)) {
					return 0;
				} else if (object.ReferenceEquals(this, null)) {
					return -1;
				} else if (object.ReferenceEquals(obj, null)) {
					return 1;
				} else {
					var result = string.CompareOrdinal(name, obj.name);
					if (result is not 0) return result;

					result = string.CompareOrdinal(email, obj.email);
					if (result is not 0) return result;

					result = string.CompareOrdinal(company, obj.company);
					if (result is not 0) return result;

					result = string.CompareOrdinal(phone, obj.phone);
					if (result is not 0) return result;

					result = string.CompareOrdinal(howDidYouLearn, obj.howDidYouLearn);
					if (result is not 0) return result;

					result = string.CompareOrdinal(version, obj.version);
					if (result is not 0) return result;

					result = string.CompareOrdinal(machineCode, obj.machineCode);
					if (result is not 0) return result;

					return 0;
				}
			}

			/// <summary>
			/// The cast throws InvalidCastException for an object of another type. A null argument
			/// reaches the typed overload and yields 1.
			/// </summary>
			public int CompareTo(object? obj) => this.CompareTo((Arguments?)obj);

			/// <summary>
			/// Gives the same ordering as the typed overload and ignores comp. A non-Arguments
			/// object throws InvalidCastException at the cast.
			/// </summary>
			public int CompareTo(object? obj, IComparer comp) {
				var obj2 = (Arguments?)obj;
				if (ReferenceEquals(this, obj)) {
					return 0;
				} else if (ReferenceEquals(this, null)) {
					return -1;
				} else if (ReferenceEquals(obj2, null)) {
					return 1;
				} else {
					var result = string.CompareOrdinal(name, obj2.name);
					if (result is not 0) return result;

					result = string.CompareOrdinal(email, obj2.email);
					if (result is not 0) return result;

					result = string.CompareOrdinal(company, obj2.company);
					if (result is not 0) return result;

					result = string.CompareOrdinal(phone, obj2.phone);
					if (result is not 0) return result;

					result = string.CompareOrdinal(howDidYouLearn, obj2.howDidYouLearn);
					if (result is not 0) return result;

					result = string.CompareOrdinal(version, obj2.version);
					if (result is not 0) return result;

					result = string.CompareOrdinal(machineCode, obj2.machineCode);
					if (result is not 0) return result;

					return 0;
				}
			}

			/// <summary>
			/// Folds each field's hash into num, from machineCode back to name. Each step adds the
			/// constant, the field's string hash (0 for null) and (num &lt;&lt; 6) + (num &gt;&gt;
			/// 2), wrapping on int overflow. On the first step num is 0, so the result is the
			/// constant plus machineCode's hash. comp is ignored. On .NET, string hashes are
			/// randomized per process, so these values hold only within one run.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp) {
				if (this is null) return 0;
				int num = 0;
				num = -1640531527 + ((machineCode != null) ? machineCode.GetHashCode() : 0) + ((num << 6) + (num >> 2));
				num = -1640531527 + ((version != null) ? version.GetHashCode() : 0) + ((num << 6) + (num >> 2));
				num = -1640531527 + ((howDidYouLearn != null) ? howDidYouLearn.GetHashCode() : 0) + ((num << 6) + (num >> 2));
				num = -1640531527 + ((phone != null) ? phone.GetHashCode() : 0) + ((num << 6) + (num >> 2));
				num = -1640531527 + ((company != null) ? company.GetHashCode() : 0) + ((num << 6) + (num >> 2));
				num = -1640531527 + ((email != null) ? email.GetHashCode() : 0) + ((num << 6) + (num >> 2));
				num = -1640531527 + ((name != null) ? name.GetHashCode() : 0) + ((num << 6) + (num >> 2));
				return num;
			}

			/// <inheritdoc/>
			public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

			/// <summary>
			/// An object that is not an Arguments becomes null through 'as', so the result is
			/// false.
			/// </summary>
			public bool Equals(object? obj, IEqualityComparer comp) => this.Equals(obj as Arguments, comp);

			public bool Equals(Arguments? obj, IEqualityComparer comp) {
				if (object.ReferenceEquals(this, obj)) {
					return true;
				} else if (this is null) {
					return false;
				} else if (obj is null) {
					return false;
				} else {
					// string.Equals is ordinal and case-sensitive, and two null fields count as
					// equal. This matches CompareTo returning 0 for the same pairs.
					return string.Equals(name, obj.name)
						&& string.Equals(email, obj.email)
						&& string.Equals(company, obj.company)
						&& string.Equals(phone, obj.phone)
						&& string.Equals(howDidYouLearn, obj.howDidYouLearn)
						&& string.Equals(version, obj.version)
						&& string.Equals(machineCode, obj.machineCode);
				}
			}

			/// <summary>
			/// Gives the same field-by-field result as the comparer overload. The overrides of
			/// Equals(object) and GetHashCode rely on it and on the hash above agreeing.
			/// </summary>
			public bool Equals(Arguments? obj) => object.ReferenceEquals(this, obj) || obj is not null && this is not null && string.Equals(this.name, obj.name) && string.Equals(this.email, obj.email) && string.Equals(this.company, obj.company) && string.Equals(this.phone, obj.phone) && string.Equals(this.howDidYouLearn, obj.howDidYouLearn) && string.Equals(this.version, obj.version) && string.Equals(this.machineCode, obj.machineCode);

			/// <inheritdoc/>
			public sealed override bool Equals(object? obj) => this.Equals(obj as Arguments);
		}

		/// <summary>
		/// A request for a trial license, based on user information.
		/// </summary>
		[Serializable]
		public sealed class Request : IEquatable<Request>, IStructuralEquatable, IComparable<Request>, IComparable, IStructuralComparable {
			/// <summary>
			/// Holds the fields of Arguments plus productType and machineCode2. Serialization reads
			/// them through the attributed properties, which define the JSON keys.
			/// </summary>
			internal string name;
			internal string email;
			internal string company;
			internal string phone;
			internal string howDidYouLearn;
			/// <summary>
			/// RequestCoreAsync always passes 3 here, whatever the user entered.
			/// </summary>
			internal int productType;
			internal string version;
			internal string machineCode;
			/// <summary>
			/// Receives Pseudonymizer's SHA-256 hex of PrismEnv.CustomMachineCode.
			/// </summary>
			internal string machineCode2;

			public Request(
				string name,
				string email,
				string company,
				string phone,
				string howDidYouLearn,
				int productType,
				string version,
				string machineCode,
				string machineCode2
			) {
				this.name = name;
				this.email = email;
				this.company = company;
				this.phone = phone;
				this.howDidYouLearn = howDidYouLearn;
				this.productType = productType;
				this.version = version;
				this.machineCode = machineCode;
				this.machineCode2 = machineCode2;
			}

			/// <summary>
			/// The name of the account holder.
			/// </summary>
			[JsonPropertyName("Name")]
			public string Name => name;

			/// <summary>
			/// The email of the account holder.
			/// </summary>
			[JsonPropertyName("Email")]
			public string Email => email;

			/// <summary>
			/// The company of the account holder.
			/// </summary>
			[JsonPropertyName("Company")]
			public string Company => company;

			/// <summary>
			/// A phone number for contacting the account holder.
			/// </summary>
			[JsonPropertyName("Phone")]
			public string Phone => phone;

			/// <summary>
			/// The source the account holder learned about Vallavan Analyzer.
			/// </summary>
			[JsonPropertyName("HowDidYouLearn")]
			public string HowDidYouLearn => howDidYouLearn;

			/// <summary>
			/// The product type.
			/// </summary>
			[JsonPropertyName("ProductType")]
			public int ProductType => productType;

			/// <summary>
			/// The requested version for the license.
			/// </summary>
			[JsonPropertyName("Version")]
			public string Version => version;

			/// <summary>
			/// The machine code.
			/// </summary>
			[JsonPropertyName("MachineCode")]
			public string MachineCode => machineCode;

			/// <summary>
			/// The machine code.
			/// </summary>
			[JsonPropertyName("MachineCode2")]
			public string MachineCode2 => machineCode2;

			/// <inheritdoc/>
			public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Request, string>>(new PrintfFormat<FSharpFunc<Request, string>, Unit, string, string, Request>("%+A")).Invoke(this);

			/// <summary>
			/// Uses the same ordinal field order as Arguments.CompareTo, with productType compared
			/// numerically between howDidYouLearn and version, and machineCode2 compared last.
			/// Example: product types 3 and 4 give a negative result once the earlier fields match.
			/// </summary>
			public int CompareTo(Request? obj) {
				if (this is null) {
					return obj is null ? 0 : -1;
				} else if (obj is null) {
					return 1;
				} else {
					var result = string.CompareOrdinal(name, obj.name);
					if (result is not 0) return result;

					result = string.CompareOrdinal(email, obj.email);
					if (result is not 0) return result;

					result = string.CompareOrdinal(company, obj.company);
					if (result is not 0) return result;

					result = string.CompareOrdinal(phone, obj.phone);
					if (result is not 0) return result;

					result = string.CompareOrdinal(howDidYouLearn, obj.howDidYouLearn);
					if (result is not 0) return result;

					result = productType.CompareTo(obj.productType);
					if (result is not 0) return result;

					result = string.CompareOrdinal(version, obj.version);
					if (result is not 0) return result;

					result = string.CompareOrdinal(machineCode, obj.machineCode);
					if (result is not 0) return result;

					return string.CompareOrdinal(machineCode2, obj.machineCode2);
				}
			}

			public int CompareTo(object? obj) => this.CompareTo((Request?)obj);

			/// <summary>
			/// Delegates to the typed CompareTo and ignores comp. A non-Request argument throws
			/// InvalidCastException at the cast.
			/// </summary>
			public int CompareTo(object? obj, IComparer comp) {
				var obj2 = (Request?)obj;
				if (this is not null)
					return CompareTo(obj2);
				else if (obj2 != null)
					return -1;
				else
					return 0;
			}

			/// <summary>
			/// Uses the same combining step as Arguments, from machineCode2 back to name. comp is
			/// ignored.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp) {
				if (this is null) return 0;
				int num = 0;
				num = -1640531527
					+ ((machineCode2 != null ? machineCode2.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				num = -1640531527 + ((machineCode != null ? machineCode.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				num = -1640531527 + ((version != null ? version.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				// productType enters as its own int value rather than as a string hash.
				num = -1640531527 + (productType + ((num << 6) + (num >> 2)));
				num = -1640531527 + ((howDidYouLearn != null ? howDidYouLearn.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				num = -1640531527 + ((phone != null ? phone.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				num = -1640531527 + ((company != null ? company.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				num = -1640531527 + ((email != null ? email.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				num = -1640531527 + ((name != null ? name.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				return num;
			}

			/// <inheritdoc/>
			public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

			public bool Equals(object? obj, IEqualityComparer comp) => this.Equals(obj as Request, comp);

			/// <summary>
			/// There is no reference shortcut. A null obj is unequal, and otherwise all nine fields
			/// must match, the strings ordinally.
			/// </summary>
			public bool Equals(Request? obj, IEqualityComparer comp) {
				if (this is null) return obj is null;
				else if (obj is null) return false;
				else return string.Equals(name, obj.name)
					&& string.Equals(email, obj.email)
					&& string.Equals(company, obj.company)
					&& string.Equals(phone, obj.phone)
					&& string.Equals(howDidYouLearn, obj.howDidYouLearn)
					&& productType == obj.productType
					&& string.Equals(version, obj.version)
					&& string.Equals(machineCode, obj.machineCode)
					&& string.Equals(machineCode2, obj.machineCode2);
			}

			/// <summary>
			/// A null obj gives false. An instance still equals itself because every field compares
			/// equal to itself.
			/// </summary>
			public bool Equals(Request? obj) => obj is not null && this is not null && string.Equals(this.name, obj.name) && string.Equals(this.email, obj.email) && string.Equals(this.company, obj.company) && string.Equals(this.phone, obj.phone) && string.Equals(this.howDidYouLearn, obj.howDidYouLearn) && this.productType == obj.productType && string.Equals(this.version, obj.version) && string.Equals(this.machineCode, obj.machineCode) && string.Equals(this.machineCode2, obj.machineCode2);

			/// <inheritdoc/>
			public sealed override bool Equals(object? obj) => this.Equals(obj as Request);
		}

		/// <summary>
		/// The possible responses to the fetch request.
		/// </summary>
		[SuppressMessage("Naming", "CA1034:Nested types should not be visible")]
		[Serializable]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		public abstract class Response : IEquatable<Response>, IStructuralEquatable, IComparable<Response>, IComparable, IStructuralComparable {
			/// <summary>
			/// The request completed successfully.
			/// </summary>
			public static Response Ok => _unique_Ok;
			/// <summary>
			/// Each Is property is a type test on the runtime case.
			/// </summary>
			public bool IsOk => this is _Ok;
			/// <summary>
			/// Ok and LicenseExists are single shared instances, so the ReferenceEquals checks in
			/// the comparison members settle most comparisons between them early.
			/// </summary>
			internal static readonly Response _unique_Ok = new _Ok();

			/// <summary>
			/// The request completed successfully with the license already registered
			/// on the server.
			/// </summary>
			public static Response LicenseExists => _unique_LicenseExists;
			public bool IsLicenseExists => this is _LicenseExists;
			internal static readonly Response _unique_LicenseExists = new _LicenseExists();

			/// <summary>
			/// The request did not complete successfully.
			/// </summary>
			/// <param name="_msg">The reason for the failure.</param>
			public static Response NewFailed(string _msg) => new Response.Failed(_msg);
			/// <summary>
			/// Each call creates a new Failed. Two failures with the same message are different
			/// objects but compare equal.
			/// </summary>
			public bool IsFailed => this is Failed;

			/// <summary>
			/// Numbers the cases Ok 0, LicenseExists 1 and Failed 2. Any case that is neither
			/// Failed nor _LicenseExists reads as 0. Ordering, equality and hashing are built on
			/// this value.
			/// </summary>
			public int Tag => this is Failed ? 2 : this is _LicenseExists ? 1 : 0;

			/// <summary>
			/// The internal constructor limits derivation to this assembly. The cases shown are the
			/// nested _Ok, _LicenseExists and Failed.
			/// </summary>
			internal Response() { }

			/// <summary>
			/// Referenced by the DebuggerDisplay attributes, so the debugger shows the F#-formatted
			/// value.
			/// </summary>
			[SpecialName]
			internal object __DebugDisplay() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Response, string>>(new PrintfFormat<FSharpFunc<Response, string>, Unit, string, string, Response>("%+0.8A")).Invoke(this);

			/// <inheritdoc/>
			public override string ToString() => ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Response, string>>(new PrintfFormat<FSharpFunc<Response, string>, Unit, string, string, Response>("%+A")).Invoke(this);

			/// <summary>
			/// Orders by Tag first, so Ok &lt; LicenseExists &lt; Failed. Two Failed values compare
			/// their messages ordinally; for example, "server error" sorts after "product not
			/// found". Tags lie between 0 and 2, so the subtraction cannot overflow.
			/// </summary>
			public int CompareTo(Response? obj) {
				if (object.ReferenceEquals(this, obj)) {
					return 0;
				} else if (object.ReferenceEquals(this, null)) {
					return -1;
				} else if (object.ReferenceEquals(obj, null)) {
					return 1;
				} else {
					var tag1 = this.Tag;
					var tag2 = obj.Tag;
					var result = tag1 - tag2;
					if (result is not 0) return result;
					return tag1 switch {
						2 => string.CompareOrdinal(((Failed)this)._msg, ((Failed)obj)._msg),
						_ => 0
					};
				}
			}

			public int CompareTo(object? obj) => this.CompareTo((Response?)obj);

			/// <summary>
			/// Gives the same ordering as the typed overload and ignores comp. A non-Response
			/// argument throws InvalidCastException at the cast.
			/// </summary>
			public int CompareTo(object? obj, IComparer comp) {
				var obj2 = (Response?)obj;
				if (ReferenceEquals(this, obj)) {
					return 0;
				} else if (ReferenceEquals(this, null)) {
					return -1;
				} else if (ReferenceEquals(obj2, null)) {
					return 1;
				} else {
					var tag1 = this.Tag;
					var tag2 = obj2.Tag;
					var result = tag1 - tag2;
					if (result is not 0) return result;
					return tag1 switch {
						2 => string.CompareOrdinal(((Failed)this)._msg, ((Failed)obj2)._msg),
						_ => 0
					};
				}
			}

			/// <summary>
			/// Ok hashes to 0 and LicenseExists to 1. A Failed hashes to the constant plus the
			/// message's hash plus (2 &lt;&lt; 6) + (2 &gt;&gt; 2), which adds 128. Equal failures
			/// therefore share a hash, as Equals requires.
			/// </summary>
			public int GetHashCode(IEqualityComparer comp) {
				if (this is null) return 0;
				int num;
				int num2;
				if (this is Failed) {
					var failed = (Failed)this;
					num = 2;
					num2 = -1640531527 + ((failed.msg != null) ? failed.msg.GetHashCode() : 0) + ((num << 6) + (num >> 2));
				} else {
					num2 = (this is _LicenseExists) ? 1 : 0;
				}

				return num2;
			}

			/// <inheritdoc/>
			public sealed override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

			public bool Equals(object? obj, IEqualityComparer comp) => this.Equals(obj as Response, comp);

			/// <summary>
			/// Values are equal only when their tags match and, for Failed, their messages match
			/// ordinally. So NewFailed("x") equals another NewFailed("x"). comp is ignored.
			/// </summary>
			public bool Equals(Response? obj, IEqualityComparer comp) {
				if (object.ReferenceEquals(this, obj)) {
					return true;
				} else if (this is null) {
					return false;
				} else if (obj is null) {
					return false;
				} else {
					var tag1 = this.Tag;
					var tag2 = obj.Tag;
					bool result = tag1 == tag2;
					return !result ? false : tag1 switch {
						2 => string.Equals(((Failed)this)._msg, ((Failed)obj)._msg),
						_ => true
					};
				}
			}

			/// <summary>
			/// Gives the same result as the comparer overload, and Equals(object) uses this
			/// overload.
			/// </summary>
			public bool Equals(Response? obj) {
				if (object.ReferenceEquals(this, obj)) {
					return true;
				} else if (this is null) {
					return false;
				} else if (obj is null) {
					return false;
				} else {
					var tag1 = this.Tag;
					var tag2 = obj.Tag;
					bool result = tag1 == tag2;
					return !result ? false : tag1 switch {
						2 => string.Equals(((Failed)this)._msg, ((Failed)obj)._msg),
						_ => true
					};
				}
			}

			/// <inheritdoc/>
			public sealed override bool Equals(object? obj) => this.Equals(obj as Response);

			/// <summary>
			/// The Ok case carries no data. Its only instance is _unique_Ok.
			/// </summary>
			[Serializable]
			[DebuggerDisplay("{__DebugDisplay(),nq}")]
			internal class _Ok : Response {
				[DebuggerNonUserCode]
				internal _Ok() : base() { }
			}

			/// <summary>
			/// The LicenseExists case carries no data. Its only instance is _unique_LicenseExists.
			/// </summary>
			[Serializable]
			[DebuggerDisplay("{__DebugDisplay(),nq}")]
			internal class _LicenseExists : Response {
				[DebuggerNonUserCode]
				internal _LicenseExists() : base() { }
			}

			[SuppressMessage("Naming", "CA1034:Nested types should not be visible")]
			[Serializable]
			[DebuggerDisplay("{__DebugDisplay(),nq}")]
			public class Failed : Response {
				/// <summary>
				/// Read-only view of the stored message, which is kept exactly as passed to
				/// NewFailed, null included.
				/// </summary>
				public string msg => this._msg;
				internal readonly string _msg;

				[DebuggerNonUserCode]
				internal Failed(string _msg) : base() {
					this._msg = _msg;
				}
			}
		}
	}
}

namespace Vallavan.Services.Trial
{
	/// <summary>Turns an identifying code into a stable pseudonym: the full SHA-256 digest (lower-case hex) of its UTF-8 text.</summary>
	internal static class Pseudonymizer
	{
		/// <summary>
		/// A null code is hashed as the empty string. The result is always 64 lower-case hex
		/// characters, because SHA-256 yields 32 bytes, and equal codes always give equal digests.
		/// </summary>
		internal static string TransformFull(string code) =>
			System.Convert.ToHexStringLower(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(code ?? "")));
	}
}
