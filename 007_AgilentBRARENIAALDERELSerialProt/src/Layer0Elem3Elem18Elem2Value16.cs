/*
 * Accepts message code 0x0 only when TheVariables.RoutingType is 3. A match changes no shared
 * state.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
    public class Layer0Elem3Elem18Elem2Value16 {
        public static bool Check(uint Value, Variables TheVariables) {
            bool theResults = Value == (uint) 0x0 && TheVariables.RoutingType == 3;
            if (theResults) {
            }
            return theResults;
        }
    }
}
