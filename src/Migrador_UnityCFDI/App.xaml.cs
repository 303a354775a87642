namespace Migrador_UnityCFDI {
    
    
    /// <summary>
    /// App
    /// </summary>
    public partial class App : System.Windows.Application {
    }
}
