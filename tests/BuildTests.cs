/*
 * Smoke test that the test assembly itself loads.
 */
using Xunit;

namespace SelvaVex.Director.Client.Tests
{
	public class BuildTests
	{
		[Fact]
		public void MakerLibraryLoads()
		{
			Assert.NotNull(typeof(SelvaVex.Director.Client.Tests.BuildTests).Assembly);
		}
	}
}
