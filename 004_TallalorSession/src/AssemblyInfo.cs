using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Exerciser.Tests")]
