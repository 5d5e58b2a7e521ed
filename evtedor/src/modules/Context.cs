namespace evtedor.modules {
    /// <summary>
    /// The context that a module is made with; TimeZoneModule only holds it.
    /// </summary>
    public class Context {
    }
}
