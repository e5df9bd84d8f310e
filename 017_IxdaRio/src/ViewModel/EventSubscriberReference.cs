using System;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel;

/// <summary>
/// What an event subscriber subscribes to: the publishing object, and the field for a field
/// trigger event (None otherwise).
/// </summary>
[Serializable]
public sealed record EventSubscriberReference(ObjectReference ObjectReference, FSharpOption<Identifier> Field);
