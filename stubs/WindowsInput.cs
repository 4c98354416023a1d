// Stand-in for the InputSimulator key-press library (WindowsInput), which drives Windows' own input:
// the system's keyboard is not rebuilt, so the keys sent are kept, in order, for a host to read.
using System.Collections.Generic;

namespace WindowsInput
{
    public enum VirtualKeyCode { ESCAPE = 0x1B }

    public static class InputSimulator
    {
        public static readonly List<VirtualKeyCode> KeysSent = new List<VirtualKeyCode>();

        public static void SimulateKeyPress(VirtualKeyCode keyCode) => KeysSent.Add(keyCode);
    }
}
