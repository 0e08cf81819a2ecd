namespace Minolor.Configuration
{
   /// <summary>
   /// Rendering mode
   /// </summary>
    public enum RenderingMode
    {
        /// <summary>
        /// best rendering mode (32 bit per-pixel, heavy animation will be applied)
        /// </summary>
        Best,

        /// <summary>
        /// normal rendering mode (16 bit per-pixel, no heavy animation)
        /// </summary>
        Normal,

        /// <summary>
        /// hardware rendering is left on (the default WPF render mode)
        /// </summary>
        EnableHardwareRendering
    }
}
