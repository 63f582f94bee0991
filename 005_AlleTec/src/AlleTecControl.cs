using System.Runtime.InteropServices;

namespace AlleTec;

/// <summary>
/// Coclass interface: the type a client names, created as AlleTecControlClass. It carries the IID
/// of its default interface IAlleTecControl.
/// </summary>
[ComImport]
[Guid("DC40DCC5-1FC9-48DB-B682-E23A72E4845F")]
[CoClass(typeof(AlleTecControlClass))]
public interface AlleTecControl : IAlleTecControl
{
}
