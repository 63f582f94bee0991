/*
 * Returns true only for a Value of 5, and neither reads nor changes TheVariables.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem5Value6
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool DataValid = Value == 5;
            return DataValid;
        }
    }
}
