/*
 * Accepts 0x7F when RoutingType is 0, 2, 3 or 4, as in Value18. On a match it sets
 * TheVariables.VendorMsg to true.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
    public class Layer0Elem3Elem18Elem2Value19 {
        public static bool Check(uint Value, Variables TheVariables) {
            bool theResults = Value == (uint) 0x7F && (!(TheVariables.RoutingType != 0 && TheVariables.RoutingType != 2 && TheVariables.RoutingType != 3) || TheVariables.RoutingType == 4);
            if (theResults) TheVariables.VendorMsg = true;
            return theResults;
        }
    }
}
