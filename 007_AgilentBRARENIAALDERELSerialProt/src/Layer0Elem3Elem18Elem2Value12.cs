/*
 * Static match test: true only when the value is 27 and the shared TheVariables.RoutingType equals
 * 5; every other combination yields false.
 */
namespace Agilent.BRARENIA.ALDEREL.Serial_Protocol_Suite {
    using ProtocolInterface = Agilent.BRARENIA.ALDEREL.ProtocolInterface;
    
    
    public class Layer0Elem3Elem18Elem2Value12 {
        
        public static bool Check(uint Value, Variables TheVariables) {
            bool Result = ((Value == 27) 
                        && (TheVariables.RoutingType == 5));
            if ((Result == true)) {
            }
            return Result;
        }
    }
}
