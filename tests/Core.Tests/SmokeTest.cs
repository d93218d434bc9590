using Xunit;
public class SmokeTest { [Fact] public void Works() { Assert.Equal(0, (int)VxConnect.Config.StatusCodes.Success); } }
