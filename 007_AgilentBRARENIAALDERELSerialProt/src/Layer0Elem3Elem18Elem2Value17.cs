/*
 * Accepts 0x50 only when TheVariables.RoutingType is 4. It only reports the result and changes no
 * state.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
    public class Layer0Elem3Elem18Elem2Value17 {
        public static bool Check(uint Value, Variables TheVariables) {
            bool theResults = Value == (uint) 0x50 && TheVariables.RoutingType == 4;
            if (theResults) {
            }
            return theResults;
        }
    }
}
