/*
 * Keeps a bindable list of DBBaseObject-derived items, filled by sending a command string through
 * a connector and turning the returned text into objects. The connector and command are set at
 * construction or through CommandString. Load and Reload each replace the whole contents, so the
 * command must be set before either is called.
 */
using System.ComponentModel;
using System.Linq.Expressions;

namespace JalteTor.DBConnectionLayer
{
    public class PARISCollection<T> : BindingList<T> where T : DBBaseObject
    {
        private PARISConnector pc;
        private string fCommandString;
        private string sReturnedData = string.Empty;
	    //Default Constructor
        public PARISCollection(PARISConnector connector)
        {
            pc = connector;
        }
        public PARISCollection(PARISConnector connector, string Command)
        {
            fCommandString = Command;
            pc = connector;
        }
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
        }
        public void Load()
        {
            sReturnedData = pc.ExecuteCommend("EXE_PROC", fCommandString);
            // Clearing first makes the new results replace the list instead of adding to it.
            this.Clear();
            BindingList<T> ObjectList = DBLayer.GetObjectCollection<T>(sReturnedData);
            // Any exception while copying is swallowed here, so Load can leave a partly filled
            // list, while Reload lets the same exception propagate.
            try
            {
                for (int x = 0; x < ObjectList.Count; x++)
                    this.Add(ObjectList[x]);
            }
            catch { }
        }
        public void Reload()
        {
            sReturnedData = pc.ExecuteCommend("EXE_PROC", fCommandString);
            this.Clear();
            BindingList<T> ObjectList = DBLayer.GetObjectCollection<T>(sReturnedData);
            for (int x = 0; x < ObjectList.Count; x++)
                this.Add(ObjectList[x]);
        }
        public string CommandString
        {
            get { return fCommandString; }
            set { fCommandString = value; }
        }
    }
}
