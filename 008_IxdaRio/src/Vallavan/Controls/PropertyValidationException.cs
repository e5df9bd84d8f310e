/*
 * Exception type that carries only a message and adds no other data.
 */
using System;

namespace Vallavan.Controls;

public class PropertyValidationException(string message)
    : Exception(message);
