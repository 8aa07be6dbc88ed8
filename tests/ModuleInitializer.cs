using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Method)]
	sealed class ModuleInitializerAttribute : Attribute
	{
	}
}

namespace SelvaVex.Director.Client.Tests
{
	static class TestModule
	{
		/// <summary>
		/// Starts the forms thread before any test makes a control, so that it, as in the program,
		/// is the thread that makes the first WindowsFormsSynchronizationContext (see ConnectionFormsThread).
		/// </summary>
		[ModuleInitializer]
		internal static void Initialize()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ConnectionFormsThread).TypeHandle);
		}
	}
}
