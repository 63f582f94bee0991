/*
 * Accepts 0x40 only when TheVariables.RoutingType is 4. A match changes no shared state.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
    public class Layer0Elem3Elem18Elem2Value22 {
        public static bool Check(uint Value, Variables TheVariables) {
            bool theResults = Value == (uint) 0x40 && TheVariables.RoutingType == 4;
            if (theResults) {
            }
            return theResults;
        }
    }
}
