/*
 * Declares an attribute that takes a Type; it stores nothing and has no behavior.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute {
	public MonoPInvokeCallbackAttribute(Type type) {
	}
}
