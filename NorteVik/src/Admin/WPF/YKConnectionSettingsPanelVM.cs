/*
 * Holds the editable state of the connection settings panel and moves it to and from a server
 * definition. LoadFromDefinition copies the op mark, script and block fields in, picks the write
 * event from which of them is filled, then hands the rest to StandardLoad. SaveToDefinition builds
 * a fresh definition, copies only the fields for the chosen write event, then calls StandardSave.
 * A nested command opens a file dialog and pushes the picked file into ScriptPath through an event
 * wired in the constructor.
 */
using System;
using System.Windows.Input;
using Microsoft.Win32;
using TunerCommBase;
using TunerCommBase.Forms.OPC;

namespace NorteVik.Admin.WPF
{
    public class YKConnectionSettingsPanelVM : BaseOPCConnectionSettingsPanelVM
    {
        /// <summary>
        /// Write event kinds; WriteEventSelectedIndex stores one of these as its int value.
        /// </summary>
        public enum WriteEvent
        {
            None = 0,
            Block = 1,
            Script = 2,
        }

        private int _OpMark;
        private int wIndex = 0;
        private string _OPCWriteToBlock;
        private string _ScriptPath;
        private string _ScriptArguments;

        private OpenFileDialogCommand c;

        /// <summary>
        /// Creates the browse command and hooks its path-changed event; a command assigned later
        /// through the SetScriptPath setter is not hooked by this constructor.
        /// </summary>
        public YKConnectionSettingsPanelVM()
        {
            SetScriptPath = new OpenFileDialogCommand();
            SetScriptPath.DialogPathChanged += new EventHandler(o_DialogPathChanged);
        }

        public int WriteEventSelectedIndex
        {
            get
            {
                return wIndex;
            }
            set
            {
                // Raises the change notice only when the index really changes, so setting the same
                // value twice notifies once.
                if (value != wIndex)
                {
                    wIndex = value;
                    NotifyPropertyChanged("WriteEventSelectedIndex");
                }
            }
        }

        /// <summary>
        /// Ignores sender and e, which the command passes as null, and reads the picked path
        /// straight from SetScriptPath.
        /// </summary>
        private void o_DialogPathChanged(object sender, EventArgs e)
        {
            this.ScriptPath = SetScriptPath.DialogPath;
        }

        public string OPCWriteToBlock
        {
            get
            {
                return _OPCWriteToBlock;
            }
            set
            {
                _OPCWriteToBlock = value;
            }
        }

        public string ScriptPath
        {
            get
            {
                return _ScriptPath;
            }
            set
            {
                if (_ScriptPath != value)
                {
                    _ScriptPath = value;
                    NotifyPropertyChanged("ScriptPath");
                }
            }
        }

        public string ScriptArguments
        {
            get
            {
                return _ScriptArguments;
            }
            set
            {
                _ScriptArguments = value;
            }
        }

        public int OpMark
        {
            get
            {
                return _OpMark;
            }
            set
            {
                _OpMark = value;
            }
        }

        public OpenFileDialogCommand SetScriptPath
        {
            get
            {
                return c;
            }
            set
            {
                c = value;
            }
        }

        /// <summary>
        /// Definition must be a OBBEVEXServerDefinition, or the casts throw InvalidCastException.
        /// </summary>
        public override void LoadFromDefinition(ServerConfigurationDefinitionBase Definition)
        {
            OpMark = ((OBBEVEXServerDefinition)Definition).OpMarkNumber;
            ScriptPath = ((OBBEVEXServerDefinition)Definition).ScriptPath;
            ScriptArguments = ((OBBEVEXServerDefinition)Definition).ScriptArguments;
            OPCWriteToBlock = ((OBBEVEXServerDefinition)Definition).OPCWriteToBlock;

            // Script wins over Block: a definition with ScriptPath "run.bat" and OPCWriteToBlock
            // "B1" loads as Script (2); both null or empty gives None (0).
            if (this.ScriptPath != null && this.ScriptPath != "")
                WriteEventSelectedIndex = (int)WriteEvent.Script;
            else if (this.OPCWriteToBlock != null && this.OPCWriteToBlock != "")
                WriteEventSelectedIndex = (int)WriteEvent.Block;
            else
                WriteEventSelectedIndex = (int)WriteEvent.None;

            base.StandardLoad((OPCServerConfigurationDefinition)Definition);
        }

        public override ServerConfigurationDefinitionBase SaveToDefinition()
        {
            OBBEVEXServerDefinition temp = new OBBEVEXServerDefinition();
            temp.OpMarkNumber = this.OpMark;

            // Only the chosen kind's fields reach the new definition: with Block selected the
            // script path and arguments stay unset, and with None neither kind is copied; OpMark
            // is copied in every case.
            if (WriteEventSelectedIndex == (int)WriteEvent.Script)
            {
                temp.ScriptArguments = this.ScriptArguments;
                temp.ScriptPath = this.ScriptPath;
            }
            else if (WriteEventSelectedIndex == (int)WriteEvent.Block)
            {
                temp.OPCWriteToBlock = this.OPCWriteToBlock;
            }

            base.StandardSave((OPCServerConfigurationDefinition)temp);

            return temp;
        }

        public class OpenFileDialogCommand : ICommand
        {
            public OpenFileDialogCommand()
            {
                DialogPath = "";
            }

            public event EventHandler DialogPathChanged;

            public bool CanExecute(object parameter)
            {
                return true;
            }

            public event EventHandler CanExecuteChanged;

            public string DialogPath { get; set; }

            /// <summary>
            /// ShowDialog returns a nullable bool, so comparing with true treats both cancel and
            /// null as no choice; then DialogPath keeps its old value and no event fires.
            /// </summary>
            public void Execute(object parameter)
            {
                OpenFileDialog myDialog = new OpenFileDialog();
                // Starts the dialog at the last picked path, which is empty until a file has been
                // chosen through this command.
                myDialog.FileName = this.DialogPath;

                if (myDialog.ShowDialog() == true)
                {
                    DialogPath = myDialog.FileName;
                    if (DialogPathChanged != null)
                        DialogPathChanged(null, null);
                }
            }

        }
    }
}
