/*
 * Checks that SendData, SendDataX and SendDataQuick raise nothing when there is no port or only an
 * unopened one. In that case latestReading and the reply stay empty and both query calls return
 * false. The port in use is restored afterwards.
 */
using System.IO.Ports;
using Xunit;

namespace Seltenor.Tests
{
    [Collection("Program")]
    public class SerialTests
    {
        [Fact]
        public void SendingWithoutAnOpenPortFailsQuietly()
        {
            SerialPort saved = Program.CurrentPort;
            try
            {
                // A SerialPort made by its constructor is not yet open, so this covers both the
                // null case and the closed-port case.
                foreach (SerialPort port in new[] { null, new SerialPort("/dev/null") })
                {
                    Program.CurrentPort = port;
                    Program.SendData("$Ce");
                    Assert.Equal("", Program.latestReading);

                    string reply = "";
                    Assert.False(Program.SendDataX("?Cs", ref reply));
                    Assert.False(Program.SendDataQuick("?Cu", ref reply));
                    Assert.Equal("", reply);
                }
            }
            finally
            {
                Program.CurrentPort = saved;
            }
        }
    }
}
