/*
 * Holds the file path passed at startup; HasInitialFile reads the constructor's value, so later
 * changes to InitialFile do not affect it.
 */
namespace Jalnerel.Colorimeter.Components
{
    public class ProgramArguments
    {
        private string _initialFile;

        public ProgramArguments(string initialFile)
        {
            this._initialFile = initialFile;
            this.InitialFile = this._initialFile;
        }

        public bool HasInitialFile
        {
            get
            {
                return !string.IsNullOrEmpty(this._initialFile);
            }
        }

        public string InitialFile { get; set; }
    }
}
