// Stand-in for the text lookup of the protector's runtime, which this source does not hold: the texts stay hidden, so it returns the key as text.
namespace Chy3A7bwej7P9OnoKT {
    
    
    /// <summary>
    /// OcMDtY2cMClYe6g6HN
    /// </summary>
    public static class OcMDtY2cMClYe6g6HN {
        
        public static string odi0NvYLI(int clave) {
            return clave.ToString();
        }
    }
}
