using System.Runtime.CompilerServices;

// The tests drive the program's start path and commands through its internal members.
[assembly: InternalsVisibleTo("Backend.Tests")]
