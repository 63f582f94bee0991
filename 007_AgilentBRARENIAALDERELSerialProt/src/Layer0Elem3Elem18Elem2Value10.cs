/*
 * Static match test: true only when the value is 24 and the shared TheVariables.RoutingType equals
 * 0; every other combination yields false.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
    using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;
    
    
    public class Layer0Elem3Elem18Elem2Value10 {
        
        public static bool Check(uint Value, Variables TheVariables) {
            bool Result = ((Value == 24) 
                        && (TheVariables.RoutingType == 0));
            if ((Result == true)) {
            }
            return Result;
        }
    }
}
