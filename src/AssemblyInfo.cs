using System.Runtime.CompilerServices;

// The tests (tests/Szamlazo.Tests) reach the exporters, importers and forms' data sets, which are
// internal.
[assembly: InternalsVisibleTo("Szamlazo.Tests")]
