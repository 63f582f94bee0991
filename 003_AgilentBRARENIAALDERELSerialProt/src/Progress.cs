using System;

namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Progress
    {
        private ProgressStepsForm psf = null;
        private bool supressOutput = false;

        public Progress() { }

        /// <summary>
        /// Starts the progress form with steps and a cancel button, no output supression
        /// </summary>
        /// <param name="reason"></param>
        /// <param name="steps"></param>
        /// <param name="showcancel"></param>
        /// <returns></returns>
        public bool startProgress(string reason, int steps, Boolean showcancel)
        {
            return startProgress(reason, steps, showcancel, false);
        }

        /// <summary>
        /// Starts the progress form with steps, a cancel button, and with output suppression
        /// </summary>
        /// <param name="reason"></param>
        /// <param name="steps"></param>
        /// <param name="showcancel"></param>
        /// <param name="supressoutput"></param>
        /// <returns></returns>
        public bool startProgress(string reason, int steps, Boolean showcancel, Boolean supressoutput)
        {
            return startProgress(reason, steps, showcancel, supressoutput, false);
        }

        /// <summary>
        /// Starts the progress form with steps, a cancel button, output suppression and automatic progress
        /// </summary>
        /// <param name="reason"></param>
        /// <param name="steps"></param>
        /// <param name="showcancel"></param>
        /// <param name="supressoutput"></param>
        /// <param name="autoprogress"></param>
        /// <returns></returns>
        public bool startProgress(string reason, int steps, Boolean showcancel, Boolean supressoutput, Boolean autoprogress)
        {
            try
            {
                // A second start while a form is open, or while a suppressed run is still active,
                // is refused until stopProgress resets the state.
                if (null != psf || supressOutput)
                {
                    return false;
                }

                // Stored before the form is built, so a suppressed run still blocks further starts
                // even though psf stays null.
                supressOutput = supressoutput;

                if (!supressOutput)
                {
                    psf = new ProgressStepsForm(reason, steps, showcancel, autoprogress);
                    psf.Show();

                    // Pumps pending messages so the new form paints before the caller's long work
                    // blocks the UI thread.
                    System.Windows.Forms.Application.DoEvents();
                }

                return true;
            }
            catch (Exception)
            {
                // Progress form failed to start
            }

            // Return true, allow test to continue w/o status output
            return true;
        }

        public bool nextStep(string step)
        {
            try
            {
                // With no form shown or output suppressed, always report "carry on" so the
                // caller's loop keeps running.
                if (null == psf || supressOutput)
                {
                    return true;
                }

                // The form's answer decides whether the caller continues, e.g. false after the
                // cancel button is pressed.
                bool retVal = psf.setNextStep(step);
                return retVal;
            }
            catch (Exception)
            {
                // Progress form failed to increment
            }

            // Return false, allow tests to continue unless otherwise needed to abort
            return false;
        }

        public void stopProgress()
        {
            try
            {
                if (null != psf)
                {
                    psf.Close();
                }
            }
            catch (Exception)
            {
                // Progress form failed to close
            }

            // Reset even when Close throws, so a failed close cannot block the next startProgress.
            psf = null;
            supressOutput = false;
        }
    }
}
