namespace Fluent
{
    using System.IO;

    /// <summary>
    /// Keeps the state of a <see cref="Ribbon"/>.
    /// </summary>
    public abstract class RibbonStateStorage
    {
        /// <summary>
        /// The ribbon whose state is kept.
        /// </summary>
        protected readonly Ribbon ribbon;

        /// <summary>
        /// The state as last loaded.
        /// </summary>
        protected readonly MemoryStream memoryStream = new MemoryStream();

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonStateStorage"/> class.
        /// </summary>
        /// <param name="ribbon">Ribbon instance</param>
        protected RibbonStateStorage(Ribbon ribbon)
        {
            this.ribbon = ribbon;
        }

        /// <summary>
        /// Gets whether the state was loaded.
        /// </summary>
        public bool IsLoaded { get; protected set; }

        /// <summary>
        /// Saves ribbon state
        /// </summary>
        public abstract void Save();

        /// <summary>
        /// Loads ribbon state
        /// </summary>
        public abstract void Load();

        /// <summary>
        /// Resets ribbon state
        /// </summary>
        public abstract void Reset();

        /// <summary>
        /// Writes the ribbon's state to the stream as text, leaving the stream open.
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        public void Save(Stream stream)
        {
            var writer = new StreamWriter(stream);
            writer.Write(this.ribbon.IsMinimized);
            writer.Flush();
        }

        /// <summary>
        /// Reads the ribbon's state from the stream and applies it, leaving the stream open.
        /// </summary>
        /// <param name="stream">Stream to read from</param>
        public void Load(Stream stream)
        {
            var reader = new StreamReader(stream);
            this.ribbon.IsMinimized = bool.Parse(reader.ReadToEnd());
        }
    }
}
