namespace Fluent
{
    using System.Diagnostics;
    using System.IO;
    using System.Windows;
    using System.ComponentModel;

    /// <summary>
    /// For backwards compatibility
    /// </summary>
    public class RibbonStateStorageCustom : RibbonStateStorage
    {
        private string customFileName;

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonStateStorageCustom"/> class.
        /// </summary>
        /// <param name="ribbon">Ribbon instance</param>
        public RibbonStateStorageCustom(Ribbon ribbon)
            : base(ribbon)
        {
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="RibbonStateStorageCustom"/> class.
        /// </summary>
        ~RibbonStateStorageCustom()
        {
        }

        /// <summary>Gets the path to the state file based on the hash of the title of the parent window. If the window has no title, then the window name is also hashed.
        /// Otherwise, this falls back to the name of the Ribbon itself. Legacy version based on hash code.</summary>
        protected string CustomFileName
        {
            get
            {
                if (this.customFileName != null)
                {
                    return this.customFileName;
                }

                var name = string.Empty;
                // Null when the ribbon is not yet in a window; then only the ribbon name, if any,
                // contributes.
                var parentWindow = Window.GetWindow(this.ribbon);
                if (parentWindow != null)
                {
                    // An empty title still adds a ".", so a windowed ribbon hashes differently
                    // from an unparented one.
                    name = name + "." + parentWindow.Title;
                    if (!string.IsNullOrEmpty(parentWindow.Name) && parentWindow.Name.Trim().Length > 0)
                    {
                        name = name + "." + parentWindow.Name;
                    }
                }

                if (!string.IsNullOrEmpty(this.ribbon.Name) && this.ribbon.Name.Trim().Length > 0)
                {
                    name = name + "." + this.ribbon.Name;
                }

                // The name is cached on first use, so later changes to titles or names do not move
                // the file. string.GetHashCode is not guaranteed stable across runtimes or
                // processes, so the same window may map to a different file. Hex formatting of a
                // negative hash gives eight digits.
                this.customFileName = "Fluent.Ribbon.State." + name.GetHashCode().ToString("X");

                return this.customFileName;
            }
        }

        /// <summary>
        /// Saves ribbon state
        /// </summary>
        public override void Save()
        {
            if (!this.ribbon.AutomaticStateManagement)
            {
                return;
            }

            if (!this.IsLoaded)
            {
                return;
            }

            try
            {
                using (var stream = new FileStream(GlobalEnvironment.WorkDirectoryPath + this.CustomFileName, FileMode.Create))
                {
                    this.Save(stream);
                }
            }
            catch (System.Exception exception)
            {
                Trace.WriteLine(string.Format("Error while trying to save Ribbon state. Error: {0}", exception));
            }
        }

        /// <summary>
        /// Load the state of the ribbon from file
        /// </summary>
        public override void Load()
        {
            // The designer never touches the file but is still marked loaded so later saves are
            // not blocked.
            if (DesignerProperties.GetIsInDesignMode(this.ribbon))
            {
                this.IsLoaded = true;
                return;
            }

            if (!this.ribbon.AutomaticStateManagement)
            {
                this.IsLoaded = true;
                return;
            }

            try
            {
                // OpenOrCreate creates an empty file on first run; loading from it may throw, and
                // the exception is only traced.
                using (var stream = new FileStream(GlobalEnvironment.WorkDirectoryPath + this.CustomFileName, FileMode.OpenOrCreate))
                {
                    this.Load(stream);

                    // Set to the begin
                    stream.Position = 0;

                    // Reset position
                    this.memoryStream.Position = 0;

                    // Save to memory before autosaving
                    stream.CopyTo(this.memoryStream);
                }
            }
            catch (System.Exception exception)
            {
                Trace.WriteLine(string.Format("Error while trying to load Ribbon state. Error: {0}", exception));
            }

            // Set even after a failed load, so Save will still write.
            this.IsLoaded = true;
        }

        /// <summary>
        /// Resets Ribbon state
        /// </summary>
        public override void Reset()
        {
            // Deletes every matching state file in the working folder, for all windows and
            // ribbons, not only this one; deletion failures are ignored.
            var files = Directory.GetFileSystemEntries(GlobalEnvironment.WorkDirectoryPath, "*Fluent.Ribbon.State*");
            foreach (var file in files)
            {
                try
                {
                    File.Delete(file);
                }
                // ReSharper disable EmptyGeneralCatchClause
                catch (System.Exception)
                {
                }

                // ReSharper restore EmptyGeneralCatchClause
            }
        }
    }
}
