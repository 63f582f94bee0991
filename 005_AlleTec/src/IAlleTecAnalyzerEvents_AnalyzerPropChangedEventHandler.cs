using System.Runtime.InteropServices;

namespace AlleTec;

/// <summary>
/// Not exposed to COM, with the same parameters as AnalyzerPropChanged.
/// </summary>
[ComVisible(false)]
public delegate void IAlleTecAnalyzerEvents_AnalyzerPropChangedEventHandler([In] int portHandle, [In] EPCIEAnalyzerProp prop, [In] int value);
