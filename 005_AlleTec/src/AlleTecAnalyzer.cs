using System.Runtime.InteropServices;

namespace AlleTec;

/// <summary>
/// Coclass interface: the type a client names, created as AlleTecAnalyzerClass. It carries the
/// IID of its default interface IAlleTecAnalyzer and the events of IAlleTecAnalyzerEvents.
/// </summary>
[ComImport]
[Guid("F374AA89-2DB8-4C13-9EBE-6F13A6EFB246")]
[CoClass(typeof(AlleTecAnalyzerClass))]
public interface AlleTecAnalyzer : IAlleTecAnalyzer, IAlleTecAnalyzerEvents_Event
{
}
