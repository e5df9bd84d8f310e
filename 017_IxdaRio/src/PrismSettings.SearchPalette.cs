namespace IxdaRio
{
    public partial class PrismSettings
    {
        /// <summary>The search palette's last width; 0 until the user resizes it (the window then keeps its default).</summary>
        public double SearchPaletteWidth { get => GetOrDefault<double>(0.0, Name()); set => this[Name()] = value; }

        /// <summary>The search palette's last result-list height; 0 until the user resizes it.</summary>
        public double SearchPaletteListHeight { get => GetOrDefault<double>(0.0, Name()); set => this[Name()] = value; }
    }
}
