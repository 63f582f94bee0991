namespace AlleTec {
    
    
    /// <summary>
    /// Not visible to COM; the handler receives the affected port's handle by value.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IAlleTecExerciserEvents_TriggerOutStatusChangedEventHandler([System.Runtime.InteropServices.InAttribute()] int portHandle);
}
