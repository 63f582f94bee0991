namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
	public partial class ExerciserTest
	{
        #region Exerciser Binding

        /// <summary>
        /// Binding an exerciser (or null for offline) first takes every page's callbacks off the
        /// old one, then tells all listeners the resulting mode, so the pages read from and
        /// subscribe to the new one.
        /// </summary>
        private AlleTec.AlleTecExerciser IntExerciser
        {
            get
            {
                return this._exerciser;
            }
            set
            {
                if (this._exerciser != null)
                {
                    TestPage[] pages = { this.generaldisplay, this.decoderdisplay, this.configspacedisplay, this.vc_mapping_display,
                        this.blockmemorysetupdisplay, this.sendimmediatesetupdisplay, this.completiondisplay, this.errordisplay, this.memorydisplay };
                    foreach (TestPage page in pages)
                    {
                        page.unregisterCallbacksFromExerciser();
                    }
                }
                this._exerciser = value;

                if (this.modeStatusChanged != null) this.modeStatusChanged(this, this.TestMode);
                this.UpdateEnables();
            }
        }

        #endregion
	}
}
