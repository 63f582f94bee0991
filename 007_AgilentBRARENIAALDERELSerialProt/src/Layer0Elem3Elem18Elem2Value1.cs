/*
 * Static match test: true only when the value is 32 and the shared TheVariables.RoutingType equals
 * 4; every other combination yields false.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
    using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;
    
    
    public class Layer0Elem3Elem18Elem2Value1 {
        
        public static bool Check(uint Value, Variables TheVariables) {
            bool Result = ((Value == 32) 
                        && (TheVariables.RoutingType == 4));
            if ((Result == true)) {
            }
            return Result;
        }
    }
}
