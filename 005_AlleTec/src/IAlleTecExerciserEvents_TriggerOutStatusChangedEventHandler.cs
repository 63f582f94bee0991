namespace AlleTec {
    
    
    /// <summary>
    /// Not visible to COM and hidden in the type library; the handler receives the affected port's
    /// handle by value.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public delegate void IAlleTecExerciserEvents_TriggerOutStatusChangedEventHandler([System.Runtime.InteropServices.InAttribute()] int portHandle);
}
