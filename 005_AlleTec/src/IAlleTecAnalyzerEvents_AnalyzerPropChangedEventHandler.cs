using System.Runtime.InteropServices;

namespace AlleTec;

/// <summary>
/// Hidden from the type library and not exposed to COM, with the same parameters as
/// AnalyzerPropChanged.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ComVisible(false)]
public delegate void IAlleTecAnalyzerEvents_AnalyzerPropChangedEventHandler([In] int portHandle, [In] EPCIEAnalyzerProp prop, [In] int value);
