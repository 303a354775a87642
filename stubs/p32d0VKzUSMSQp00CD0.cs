// Stand-in for the start call of the protector's runtime, which this source does not hold: there is nothing to start.
namespace S2w3tU5LKjm30pQYW3Q {
    
    
    /// <summary>
    /// p32d0VKzUSMSQp00CD0
    /// </summary>
    public static class p32d0VKzUSMSQp00CD0 {
        
        public static void LHQ5e3TvIb() {
        }
    }
}
