// Lets the host program (stubs/Host) read the stand-in's screen state.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Host")]
