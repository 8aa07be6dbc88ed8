/*
 * Declares annotation types: bit-flag enums describing how code is implicitly used and what it
 * targets, an assertion-condition enum, a collection-access enum, and an attribute that can only
 * be applied to methods.
 */
using System;

namespace SelvaVex.Director.Client.Annotations
{
	[Flags]
	public enum ImplicitUseKindFlags
	{
		/// <summary>
		/// Combines bits 1, 2 and 4, so Default equals 7 and excludes
		/// InstantiatedNoFixedConstructorSignature.
		/// </summary>
		Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
		Access = 1,
		Assign = 2,
		InstantiatedWithFixedConstructorSignature = 4,
		InstantiatedNoFixedConstructorSignature = 8,
	}

	[Flags]
	public enum ImplicitUseTargetFlags
	{
		Default = Itself,
		Itself = 1,
		Members = 2,
		WithMembers = Itself | Members,
		WithInheritors = 4
	}

	public enum AssertionConditionType
	{
		IS_TRUE,
		IS_FALSE,
		IS_NULL,
		IS_NOT_NULL
	}

	[Flags]
	public enum CollectionAccessType
	{
		None = 0,
		Read = 1,
		ModifyExistingContent = 2,
		/// <summary>
		/// Equals 6, so any value with UpdatedContent also has the ModifyExistingContent bit set.
		/// </summary>
		UpdatedContent = ModifyExistingContent | 4
	}

	/// <summary>
	/// Marks the method that raises PropertyChanged.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
	{
	}
}
