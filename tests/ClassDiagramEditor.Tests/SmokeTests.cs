using Xunit;

namespace ClassDiagramEditor.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Angle()
        {
            Assert.Equal(0.0, GraphicsHelpers.AngleCalculator.CalculateAngle(0, 0, 0, 10), 3);
        }
    }
}
