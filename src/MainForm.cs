/*
 * The main window collects a phone-list file and a port number, loads and checks the numbers, and
 * starts or aborts the transfer through one COM instance. The text-change handlers reload the
 * file, update the info labels and call validate. validate enables the start button only for an
 * existing file, a positive port number and a ready COM holding at least one number. The form
 * registers itself as both COM listeners, so state changes and messages update the label, progress
 * bar and button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace ComPort
{
    public partial class MainForm : Form, ChangeStateListener, UpdateStateListener
    {
        /// <summary>
        /// Complete and OutMemory re-enable the button and reset mode to 0, so the next click
        /// starts a new transfer. Ping and Ret only restore the idle text.
        /// </summary>
        public void OnChangeState(PortState state)
        {
            switch (state)
            {
                case PortState.Ping:
                    lblState.Text = "Ожидаю начала передачи";
                    break;
                case PortState.Complete:
                    MessageBox.Show("База записана, можно отключаться", "Успех", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    btnStart.Enabled = true;
                    btnStart.Text = "Начать передачу";
                    progress.Value = 0;
                    mode = 0;
                    break;
                case PortState.OutMemory:
                    MessageBox.Show("Память переполнена, отключите устройство!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnStart.Enabled = true;
                    btnStart.Text = "Начать передачу";
                    progress.Value = 0;
                    mode = 0;
                    break;
                case PortState.Ret:
                    lblState.Text = "Ожидаю начала передачи";
                    break;
            }
        }

        public void OnUpdateStateListener(string message)
        {
            // Progress is recomputed on every message, so the bar advances as each number is
            // reported.
            progress.Value = port.getProgress();
            lblState.Text = message;
        }

        COM port = new COM();

        /// <summary>
        /// 0 means the next click starts a transfer; 1 means it aborts one.
        /// </summary>
        private int mode = 0;

        public MainForm() {
            InitializeComponent();

            port.setChangeStateListener(this);
            port.setUpdateStateListener(this);

            // Running both handlers once with the designer defaults fills the info labels and sets
            // the start button's first state; for example, the default port text 232 shows as
            // valid.
            txtFileName_TextChanged(null, null);
            txtPortNumber_TextChanged(null, null);
        }

        private void btnBrowse_Click(object sender, EventArgs e) {
            OpenFileDialog open = new OpenFileDialog();
            if (open.ShowDialog().Equals(DialogResult.OK)) {
                txtFileName.Text = open.FileName;
            }
        }

        private void validate() {
            try
            {
                bool fileExists = File.Exists(txtFileName.Text);
                // int.Parse throws on non-numeric text, and the catch below then disables the
                // button.
                bool portValid = (!txtPortNumber.Text.Equals("") && (int.Parse(txtPortNumber.Text) > 0));
                bool phonesReady = (port.isReady() && port.getPhones() != null && port.getPhones().Count > 0);

                if (fileExists && portValid && phonesReady)
                {
                    btnStart.Enabled = true;
                }
                else
                {
                    btnStart.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                btnStart.Enabled = false;
            }
        }
        
        private void txtFileName_TextChanged(object sender, EventArgs e) {
            if (File.Exists(txtFileName.Text)) {
                lblFileInfo.Text = Path.GetFileName(txtFileName.Text);
                lblFileInfo.ForeColor = Color.FromArgb(0,127,0);

                // The file is read again on every text change that names an existing file, and
                // each read rewrites the error file.
                PhoneResult result = PhoneReader.getPhoneNumbers(txtFileName.Text);
                if (result.getValidCount() == 0) {
                    // Clearing the list makes validate disable the start button.
                    port.setPhones(null);
                    MessageBox.Show("Не найдено ни одного номера!\nУбедитесь, что вы выбрали тот файл, который нужен!","Ошибка");
                    
                    validate();
                    return;
                }

                lblFileInfo.Text += " - [" + result.getValidCount() + " номеров, +" + result.getErrorCount() + " с ошибками]";

                port.setPhones(result.getPhones());
            } else {
                lblFileInfo.Text = "Файл не найден";
                lblFileInfo.ForeColor = Color.FromArgb(127,0,0);
            }

            validate();
        }

        private bool checkPortNumber() {
            try {
                return (!txtPortNumber.Text.Equals("") && (int.Parse(txtPortNumber.Text) > 0));
            }catch(Exception ex) {
                return false;
            }
        }

        private void txtPortNumber_TextChanged(object sender, EventArgs e) {
            validate();

            if (checkPortNumber()) {
                lblPortInfo.ForeColor = Color.FromArgb(0,127,0);
                lblPortInfo.Text = "Ок!";
            } else {
                lblPortInfo.ForeColor = Color.FromArgb(127,0,0);
                lblPortInfo.Text = "Ошибка";
            }
        }

        private void btnStart_Click(object sender, EventArgs e) {
            switch (mode) {
                case 0:
                    btnStart.Text = "Прервать";
                    // Open returns only after pinging ends, whether the device answered, the time
                    // limit passed or the port failed to open. mode becomes 1 in each of these
                    // cases.
                    port.Create(int.Parse(txtPortNumber.Text));
                    port.Open();
                    mode = 1;
                    break;
                case 1:
                    btnStart.Enabled = false;
                    btnStart.Text = "Ожидание...";
                    // Waits 1.5 seconds on this thread before closing the port.
                    Thread.Sleep(1500);
                    port.Close();
                    btnStart.Text = "Начать передачу";
                    btnStart.Enabled = true;
                    mode = 0;
                    break;
            }
        }
    }
}
