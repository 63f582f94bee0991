/*
 * Returns true only for a Value of 0, and neither reads nor changes TheVariables.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite
{
    public class Layer0Elem3Elem5Value1
    {
        public static bool Check(uint Value, Variables TheVariables)
        {
            bool DataValid = Value == 0;
            return DataValid;
        }
    }
}
