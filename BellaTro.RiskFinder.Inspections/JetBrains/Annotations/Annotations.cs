/*
 * Declares internal, memberless marker attributes and plain or flag enums for JetBrains
 * code-analysis annotations. Because each attribute is conditional, its usages are omitted from
 * compiled output unless JETBRAINS_ANNOTATIONS is defined when the using code compiles.
 */
using System;

// ReSharper disable InconsistentNaming

namespace JetBrains.Annotations {
    /// <summary>
    /// Can be applied only to properties, unlike the two binding-mode attributes below, which also
    /// accept fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    [System.Diagnostics.Conditional("JETBRAINS_ANNOTATIONS")]
    internal sealed class XamlItemBindingOfItemsControlAttribute : Attribute {}

    [AttributeUsage(AttributeTargets.Property)]
    [System.Diagnostics.Conditional("JETBRAINS_ANNOTATIONS")]
    internal sealed class XamlItemStyleOfItemsControlAttribute : Attribute {}

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    [System.Diagnostics.Conditional("JETBRAINS_ANNOTATIONS")]
    internal sealed class XamlOneWayBindingModeByDefaultAttribute : Attribute {}

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    [System.Diagnostics.Conditional("JETBRAINS_ANNOTATIONS")]
    internal sealed class XamlTwoWayBindingModeByDefaultAttribute : Attribute {}

    internal enum AssertionConditionType {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3
    }

    [Flags]
    internal enum CollectionAccessType {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        /// <summary>
        /// Includes the ModifyExistingContent bit, so its value is 6 (2 | 4). A test for
        /// ModifyExistingContent therefore also matches UpdatedContent.
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4
    }

    [Flags]
    internal enum ImplicitUseKindFlags {
        /// <summary>
        /// Refers to members declared below it, which C# allows. It evaluates to 7 (1 | 2 | 4), so
        /// InstantiatedNoFixedConstructorSignature stays unset.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }

    [Flags]
    internal enum ImplicitUseTargetFlags {
        // ReSharper disable once UnusedMember.Local
        Default = Itself,
        Itself = 1,
        Members = 2,
        WithInheritors = 4,
        /// <summary>
        /// Has value 3 (Itself | Members), while WithInheritors remains a separate bit.
        /// </summary>
        WithMembers = Itself | Members
    }

    internal enum InjectedLanguage {
        CSS,
        HTML,
        JAVASCRIPT,
        JSON,
        XML
    }
}
