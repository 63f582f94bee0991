using System.Runtime.InteropServices;

namespace AlleTec;

/// <summary>
/// Coclass interface: the type a client names, created as AlleTecExerciserClass. It carries the
/// IID of its default interface IAlleTecExerciser and the events of IAlleTecExerciserEvents.
/// </summary>
[ComImport]
[Guid("DE145948-2FB7-4189-80C3-7D5EEC7C5D7A")]
[CoClass(typeof(AlleTecExerciserClass))]
public interface AlleTecExerciser : IAlleTecExerciser, IAlleTecExerciserEvents_Event
{
}
