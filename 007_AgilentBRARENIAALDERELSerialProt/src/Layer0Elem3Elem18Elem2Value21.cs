/*
 * Accepts 0x43 only when TheVariables.RoutingType is 4. It reports the result without changing any
 * state.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
    public class Layer0Elem3Elem18Elem2Value21 {
        public static bool Check(uint Value, Variables TheVariables) {
            bool theResults = Value == (uint) 0x43 && TheVariables.RoutingType == 4;
            if (theResults) {
            }
            return theResults;
        }
    }
}
