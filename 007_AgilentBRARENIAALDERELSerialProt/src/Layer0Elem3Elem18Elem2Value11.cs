/*
 * Static match test: true only when the value is 25 and the shared TheVariables.RoutingType equals
 * 3; every other combination yields false.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
    using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;
    
    
    public class Layer0Elem3Elem18Elem2Value11 {
        
        public static bool Check(uint Value, Variables TheVariables) {
            bool Result = ((Value == 25) 
                        && (TheVariables.RoutingType == 3));
            if ((Result == true)) {
            }
            return Result;
        }
    }
}
