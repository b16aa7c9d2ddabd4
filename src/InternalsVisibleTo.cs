using System.Runtime.CompilerServices;

// The tests (tests/CytaVik.Tests) call the program's internal classes.
[assembly: InternalsVisibleTo("CytaVik.Tests")]
