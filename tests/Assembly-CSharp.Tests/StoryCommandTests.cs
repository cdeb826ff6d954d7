using Xunit;

namespace AssemblyCSharp.Tests
{
    public class StoryCommandTests : SceneTest
    {
        [Fact]
        public void HelloSetsNameToJordan()
        {
            SetVar("Name", "Sam");
            Play("@hello");
            Assert.Equal("Jordan", Var("Name"));
        }
    }
}
