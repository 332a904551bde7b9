// Stand-in for the oscilloscope's host program: the start. It does the host's part and no more.
using System;

namespace ScopeHost
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            return 0;
        }
    }
}
