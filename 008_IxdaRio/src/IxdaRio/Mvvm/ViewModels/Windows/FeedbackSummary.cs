/*
 * Builds feedback artifacts: a one-line workspace summary, an indented UTF-8 JSON diagnostics
 * document, and a MIME message written to a caller-supplied stream. Json writes its sections in a
 * fixed key order. WriteFailure writes null for an absent failure and includes exception text only
 * when asked. FeedbackEml.WriteAsync assembles the message from a Feedback and adds each optional
 * attachment only when it has content or, for the file, when it exists.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using MimeKit;
using Vallavan.Services.Feedback;

namespace IxdaRio.Mvvm.ViewModels.Windows;

public sealed record WorkspaceSummary(string SourceKind, int Objects,
	IReadOnlyList<KeyValuePair<string, int>> ObjectsByType, string? NavVersion);

public static class FeedbackDiagnostics
{
	/// <summary>
	/// For example, SourceKind "Folder" with 42 objects gives "Workspace: Folder · 42 objects".
	/// </summary>
	public static string WorkspaceLine(WorkspaceSummary workspace) =>
		$"Workspace: {workspace.SourceKind} · {workspace.Objects} objects";

	/// <summary>
	/// Keys are written as schema (fixed at 1), environment, workspaces, lastError, lastFailedLoad
	/// and changedSettings, with every input list kept in its given order.
	/// </summary>
	public static byte[] Json(IReadOnlyList<KeyValuePair<string, string>> environment,
		IReadOnlyList<WorkspaceSummary> workspaces, RecordedFailure? lastError,
		RecordedFailure? lastLoadFailure, IReadOnlyList<KeyValuePair<string, string>> changedSettings)
	{
		using MemoryStream stream = new MemoryStream();
		using Utf8JsonWriter writer = new Utf8JsonWriter(stream,
			new JsonWriterOptions { Indented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
		writer.WriteStartObject();
		writer.WriteNumber("schema", 1);
		writer.WriteStartObject("environment");
		foreach (KeyValuePair<string, string> item in environment)
			writer.WriteString(item.Key, item.Value);
		writer.WriteEndObject();

		writer.WriteStartArray("workspaces");
		foreach (WorkspaceSummary workspace in workspaces)
		{
			writer.WriteStartObject();
			writer.WriteString("sourceKind", workspace.SourceKind);
			writer.WriteNumber("objects", workspace.Objects);
			writer.WriteStartObject("objectsByType");
			foreach (KeyValuePair<string, int> type in workspace.ObjectsByType)
				writer.WriteNumber(type.Key, type.Value);
			writer.WriteEndObject();
			// The navVersion key is always present and is written as null rather than left out
			// when unknown.
			if (workspace.NavVersion is null) writer.WriteNull("navVersion");
			else writer.WriteString("navVersion", workspace.NavVersion);
			writer.WriteEndObject();
		}
		writer.WriteEndArray();

		// Only the last error carries the message and full exception text; the failed load records
		// just time, stage and type.
		WriteFailure(writer, "lastError", lastError, withDetails: true);
		WriteFailure(writer, "lastFailedLoad", lastLoadFailure, withDetails: false);

		writer.WriteStartObject("changedSettings");
		foreach (KeyValuePair<string, string> item in changedSettings)
			writer.WriteString(item.Key, item.Value);
		writer.WriteEndObject();
		writer.WriteEndObject();
		// The writer buffers output, so it must be flushed before ToArray or the returned bytes
		// could be incomplete.
		writer.Flush();
		return stream.ToArray();
	}

	/// <summary>
	/// A null failure still emits its key with a null value, and stage is left out when null;
	/// details uses Exception.ToString, which includes the stack trace.
	/// </summary>
	static void WriteFailure(Utf8JsonWriter writer, string name, RecordedFailure? failure, bool withDetails)
	{
		if (failure is null)
		{
			writer.WriteNull(name);
			return;
		}
		writer.WriteStartObject(name);
		writer.WriteString("time", failure.Time);
		if (failure.Stage is not null) writer.WriteString("stage", failure.Stage);
		writer.WriteString("type", failure.Exception.GetType().FullName);
		if (withDetails)
		{
			writer.WriteString("message", failure.Exception.Message);
			writer.WriteString("details", failure.Exception.ToString());
		}
		writer.WriteEndObject();
	}
}

public static class FeedbackEml
{
	public const string FeedbackAddress = "feedback@product.example";

	public static async Task WriteAsync(Feedback feedback, Stream output,
		CancellationToken cancellationToken = default)
	{
		using MimeMessage message = new MimeMessage();
		// The sender is added only if FromEmail parses, so an invalid address leaves From empty
		// instead of throwing.
		if (InternetAddress.TryParse(feedback.FromEmail, out InternetAddress? sender)) message.From.Add(sender);
		message.To.Add(new MailboxAddress("Vallavan Feedback", FeedbackAddress));
		// For example, "App" with version "2.1" gives "App 2.1 feedback".
		message.Subject = feedback.ProductName + " " + feedback.ProductVersion + " feedback";
		BodyBuilder body = new BodyBuilder { TextBody = feedback.Description };
		if (feedback.Log.Length > 0) body.Attachments.Add("log.txt", feedback.Log.ToArray());
		// File.Exists returns false for a null or empty path, so a missing attachment is skipped.
		if (File.Exists(feedback.AttachmentFilePath))
		{
			byte[] attachment = await File.ReadAllBytesAsync(feedback.AttachmentFilePath, cancellationToken);
			body.Attachments.Add(Path.GetFileName(feedback.AttachmentFilePath), attachment);
		}
		if (feedback.ImageAttachmentData.Length > 0)
			body.Attachments.Add("screenshot.png", feedback.ImageAttachmentData.ToArray());
		if (feedback.Diagnostics.Length > 0)
			body.Attachments.Add("diagnostics.json", feedback.Diagnostics.ToArray());
		// Without attachments the body is plain text; with any, BodyBuilder makes a
		// multipart/mixed body.
		message.Body = body.ToMessageBody();
		await message.WriteToAsync(output, cancellationToken);
	}
}
