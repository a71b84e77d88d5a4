using System;
using System.Diagnostics;

namespace JetBrains.Annotations
{
	/// <summary>
	/// Indicates that the value of the marked element could be <c>null</c> sometimes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface |
	                AttributeTargets.Parameter | AttributeTargets.Delegate | AttributeTargets.GenericParameter)]
	[Conditional("JETBRAINS_ANNOTATIONS")]
	sealed class CanBeNullAttribute : Attribute
	{
	}

	/// <summary>
	/// Indicates that the value of the marked element can never be <c>null</c>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface |
	                AttributeTargets.Parameter | AttributeTargets.Delegate | AttributeTargets.GenericParameter)]
	[Conditional("JETBRAINS_ANNOTATIONS")]
	sealed class NotNullAttribute : Attribute
	{
	}

	/// <summary>
	/// Can be applied to symbols of types derived from IEnumerable as well as to symbols of Task
	/// and Lazy classes to indicate that the value of a collection item, of the Task.Result property
	/// or of the Lazy.Value property can never be null.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate)]
	[Conditional("JETBRAINS_ANNOTATIONS")]
	sealed class ItemNotNullAttribute : Attribute
	{
	}

	/// <summary>
	/// Can be applied to symbols of types derived from IEnumerable as well as to symbols of Task
	/// and Lazy classes to indicate that the value of a collection item, of the Task.Result property
	/// or of the Lazy.Value property can be null.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate)]
	[Conditional("JETBRAINS_ANNOTATIONS")]
	sealed class ItemCanBeNullAttribute : Attribute
	{
	}

	/// <summary>
	/// Indicates that the marked method declares formatting method parameter(s).
	/// </summary>
	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Delegate)]
	[Conditional("JETBRAINS_ANNOTATIONS")]
	sealed class StringFormatMethodAttribute : Attribute
	{
		/// <summary>
		/// Like every attribute in this file, it has no access modifier, so it is internal. Because
		/// of [Conditional], uses of it are left out of the compiled assembly unless
		/// JETBRAINS_ANNOTATIONS is defined.
		/// </summary>
		public StringFormatMethodAttribute(string formatParameterName) {
			FormatParameterName = formatParameterName;
		}

		/// <summary>
		/// Holds the name of the parameter that carries the format string, not the format string
		/// itself.
		/// </summary>
		public string FormatParameterName { get; }
	}

	/// <summary>
	/// Indicates that the marked parameter is a message template.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	[Conditional("JETBRAINS_ANNOTATIONS")]
	sealed class StructuredMessageTemplateAttribute : Attribute
	{
	}

	/// <summary>
	/// For a parameter that is expected to be one of the limited set of values.
	/// Specify fields of which type should be used as values for this parameter.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true)]
	[Conditional("JETBRAINS_ANNOTATIONS")]
	sealed class ValueProviderAttribute : Attribute
	{
		/// <summary>
		/// Name identifies the type whose fields supply the allowed values.
		/// </summary>
		public ValueProviderAttribute(string name) => Name = name;

		public string Name { get; }
	}

	// ReSharper disable once UnusedType.Global
	/// <summary>
	/// Indicates that the integral value falls into the specified interval.
	/// It's allowed to specify multiple non-intersecting intervals.
	/// Values of interval boundaries are inclusive.
	/// </summary>
	[AttributeUsage(
		AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.Delegate,
		AllowMultiple = true)]
	[Conditional("JETBRAINS_ANNOTATIONS")]
	sealed class ValueRangeAttribute : Attribute
	{
		/// <summary>
		/// From and To are typed as object so they can hold either a long or a ulong. Readers must
		/// check the boxed type before comparing.
		/// </summary>
		public ValueRangeAttribute(long from, long to) {
			From = from;
			To = to;
		}

		/// <summary>
		/// The ulong overloads allow bounds above long.MaxValue.
		/// </summary>
		public ValueRangeAttribute(ulong from, ulong to) {
			From = from;
			To = to;
		}

		/// <summary>
		/// A single value gives a one-point interval, since both bounds are inclusive and equal.
		/// </summary>
		public ValueRangeAttribute(long value) {
			From = To = value;
		}

		public ValueRangeAttribute(ulong value) {
			From = To = value;
		}

		public object From { get; }
		public object To { get; }
	}
}
