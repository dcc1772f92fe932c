/*
 * Runs once at start-up as a hidden tray-icon form that records role flags, checks which related
 * processes are running, and on an install request downloads and silently runs an installer before
 * disposing itself. The Load handler drives everything: it first tries to relaunch the program
 * elevated, and only if that relaunch is not started does it call SubDoWork on the UI thread.
 * SubDoWork blocks that thread throughout, because RunAndWait, the polling loop and the final
 * sleep all wait synchronously. It relies on FnGetSParmValue to parse switches,
 * FnIIsProcessRunning to count processes by name, and RunAndWait to launch hidden child processes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace AssystNotesChecker
{
    [DesignerGenerated()]
    public class AssystNotesChecker : Form
    {
        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The base Dispose sits in finally so the form's own resources are released even if
            // disposing the component container throws.
            try
            {
                // components is null until InitializeComponent has run, so the null check covers a
                // form disposed before it was fully built.
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AssystNotesChecker));
            NotifyIcon1 = new System.Windows.Forms.NotifyIcon(components);
            ResultTxt = new System.Windows.Forms.TextBox();
            SuspendLayout();
            // 
            // NotifyIcon1
            // 
            NotifyIcon1.Icon = (System.Drawing.Icon)resources.GetObject("NotifyIcon1.Icon");
            NotifyIcon1.Text = "SYRAFEN Application";
            // 
            // ResultTxt
            // 
            ResultTxt.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ResultTxt.Location = new Point(12, 12);
            ResultTxt.Multiline = true;
            ResultTxt.Name = "ResultTxt";
            ResultTxt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            ResultTxt.Size = new Size(352, 113);
            ResultTxt.TabIndex = 2;
            // 
            // AssystNotesChecker
            // 
            AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(376, 137);
            Controls.Add(ResultTxt);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "AssystNotesChecker";
            Text = "SYRAFEN AssystNotes Checker";
            WindowState = System.Windows.Forms.FormWindowState.Minimized;
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Set in SubDoWork to the executable's file name without its extension, in upper case.
        /// </summary>
        private string GsProject;
        private string GsLogFilename;
        /// <summary>
        /// Read from the HDAPO environment variable in SubDoWork and forced to "C:" when it is
        /// missing or empty, because it prefixes the path probed for apowin.exe.
        /// </summary>
        private string GsHDAPO;
        private string GsHD;
        private string GsHDP;
        private string GsHDT;
        private string GsHDS;
        private string GsUserName;
        private string GsPHCIENUM;
        private string GsHDP_ORI;
        private string GsUBIN_WIN;
        private string GsUBIN_WINREAL;

        /// <summary>
        /// These attributes pair each backing field with the property that wraps it; code in this
        /// class assigns through the properties so that any setter logic, such as the event wiring
        /// in NotifyIcon1, runs.
        /// </summary>
        [AccessedThroughProperty("BW")]
        private BackgroundWorker _BW;

        [AccessedThroughProperty("NotifyIcon1")]
        private NotifyIcon _NotifyIcon1;

        [AccessedThroughProperty("ResultTxt")]
        private TextBox _ResultTxt;

        /// <summary>
        /// Handlers are subscribed before InitializeComponent, so Load and Resize are already wired
        /// when the designer code sets WindowState to Minimized.
        /// </summary>
        public AssystNotesChecker()
        {
            Load += new EventHandler(AssystNotesChecker_Load);
            Resize += new EventHandler(AssystNotesChecker_Resize);
            Closing += new CancelEventHandler(AssystNotesChecker_Closing);
            Disposed += new EventHandler(AssystNotesChecker_Disposed);
            FormClosing += new FormClosingEventHandler(AssystNotesChecker_FormClosing);
            FormClosed += new FormClosedEventHandler(AssystNotesChecker_FormClosed);
            // BW is created here but nothing in this class starts it; all work runs synchronously
            // from Load.
            BW = new BackgroundWorker();
            {
                InitializeComponent();
            }
        }

        private BackgroundWorker BW
        {
            get
            {
                return _BW;
            }

            // Synchronized locks on the form instance for the duration of the setter.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _BW = value;
            }
        }

        private NotifyIcon NotifyIcon1
        {
            get
            {
                return _NotifyIcon1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The handler is detached from the old icon before the swap and attached to the
                // new one, so only the icon currently held ever restores the window;
                // InitializeComponent's assignment is what first hooks it.
                if (_NotifyIcon1 != null)
                {
                    _NotifyIcon1.MouseDoubleClick -= NotifyIcon1_MouseDoubleClick;
                }

                _NotifyIcon1 = value;
                if (_NotifyIcon1 != null)
                {
                    _NotifyIcon1.MouseDoubleClick += NotifyIcon1_MouseDoubleClick;
                }
            }
        }

        internal virtual TextBox ResultTxt
        {
            get
            {
                return _ResultTxt;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ResultTxt = value;
            }
        }

        /// <summary>
        /// Restores the window from the tray and hides the icon; any exception is recorded in the
        /// VB error state and cleared at once, so nothing propagates.
        /// </summary>
        private void NotifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                Visible = true;
                WindowState = FormWindowState.Normal;
                NotifyIcon1.Visible = false;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void AssystNotesChecker_Load(object sender, EventArgs e)
        {
            // The form starts hidden with only the tray icon visible; the designer's Minimized
            // state alone would still leave a taskbar entry.
            Visible = false;
            NotifyIcon1.Visible = true;

            // Vérifier si le programme s'exécute en tant qu'administrateur
            if (!IsRunAsAdministrator())
            {
                // Si ce n'est pas le cas, le relancer en tant qu'administrateur
                if (RestartAsAdmin())
                    return;
            }

            // Reached when the process is already elevated or when the elevated relaunch could not
            // be started, for example when the elevation prompt is refused; the full command line,
            // including the executable path, is handed to the parser.
            SubDoWork(Environment.CommandLine);
        }

        /// <summary>
        /// Minimising sends the form back to the tray, mirroring what the double-click handler
        /// undoes.
        /// </summary>
        private void AssystNotesChecker_Resize(object sender, EventArgs e)
        {
            try
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    Visible = false;
                    NotifyIcon1.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void SubDoWork(string PSCommandLine)
        {
            string LSCommandLine;
            string LSPHProcess;
            string LSUSERNAME, LSApplicationID;
            string LSProgramFilesx86;
            string lsVersion;

            // The Program Files (x86) folder plus this fixed sub-path locates the lock file
            // deleted in the install branch.
            LSApplicationID = "Syrafen Health Solutions\\AssystNotes";
            LSProgramFilesx86 = Environment.GetEnvironmentVariable("ProgramFiles(x86)") + @"\" + LSApplicationID;

            LSCommandLine = PSCommandLine;
            LSUSERNAME = Environment.GetEnvironmentVariable("USERNAME");
            GsHDAPO = Environment.GetEnvironmentVariable("HDAPO");      //commenter quand on est sur les serveurs AppX

            // CompareString treats a null string as empty, so an unset variable also falls back to
            // "C:".
            if (Operators.CompareString(GsHDAPO, "", false) == 0)
                GsHDAPO = "C:";

            string LSComputerName = Environment.MachineName.ToString();
            string LSPRG = Environment.GetEnvironmentVariable("PRG");
            LSPHProcess = Strings.UCase(FnGetSParmValue(LSCommandLine, "/prg="));
            int iProcessCount;
            if (Operators.CompareString(LSPHProcess, "", false) == 0)
            {
                LSPHProcess = "";
            }
            // Cuts the file name at the zero-based index of ".exe" in its lower-cased form; for
            // C:\Tools\Checker.exe the index is 7, Mid takes the first 7 characters, and the
            // result is CHECKER.
            GsProject = Strings.UCase(Strings.Mid(Path.GetFileName(Application.ExecutablePath), 1, Path.GetFileName(Strings.LCase(Application.ExecutablePath)).IndexOf(".exe")));
            string LSProject = "ASSYSTNOTESCHECKER";
            short LSMessageLevel = 1;
            short LSMessageUTC = 1;
            // Posts a start message before any role or process checks run; the meaning of the two
            // numeric arguments is defined by the called class.
            Fnc_InfraAssystNotes.SubPostANMessage(ref LSProject, ref LSMessageLevel, ref LSMessageUTC);

            // Role handling runs only for user names that contain neither "SYST" nor "$", compared
            // case-insensitively; both tests are always evaluated because & does not
            // short-circuit.
            if (Strings.InStr(LSUSERNAME, "SYST", Microsoft.VisualBasic.CompareMethod.Text) == 0 & Strings.InStr(LSUSERNAME, "$", Microsoft.VisualBasic.CompareMethod.Text) == 0)
            {
                // Roles are reset first, so each later SetAssystNotesRole call in this block
                // builds on a cleared state for this run.
                Fnc_InfraAssystNotes.SetAssystNotesRole("RESETROLE", Conversions.ToString(0));

                //admin et dans un PHnnnn-Usrxx du reseau SYRAFEN
                if (Strings.InStr(LSUSERNAME, "ADMINISTRAT", Microsoft.VisualBasic.CompareMethod.Text) != 0 & Strings.InStr(LSComputerName, "-US", Microsoft.VisualBasic.CompareMethod.Text) != 0)
                {
                    // Set only when the user name contains ADMINISTRAT and the machine name
                    // contains -US, both matched case-insensitively as substrings.
                    Fnc_InfraAssystNotes.SetAssystNotesRole("MAINAPPUPD", Conversions.ToString(1));
                }

                //si la version executable est là
                if (My.MyProject.Computer.FileSystem.FileExists("C:\\Program Files (x86)\\SYRAFEN Health\\Full Client\\Pharmacy.Presentation.Shell.exe"))
                {
                    //recupère le numero de version de l'executable
                    lsVersion = FileVersionInfo.GetVersionInfo("C:\\Program Files (x86)\\SYRAFEN Health\\Full Client\\Pharmacy.Presentation.Shell.exe").ProductVersion;
                    Fnc_InfraAssystNotes.SendInvItem("FileVersionCyvivexClient", lsVersion, "", false);  //uniquement pour que cela soit transmis au back office

                    //admin pas dans un PHnnnn-Usrxx du reseau SYRAFEN
                    if (Strings.InStr(LSUSERNAME, "ADMINISTRAT", Microsoft.VisualBasic.CompareMethod.Text) != 0 & Strings.InStr(LSComputerName, "-US", Microsoft.VisualBasic.CompareMethod.Text) == 0)
                        Fnc_InfraAssystNotes.SetAssystNotesRole("SECAPPUPD", Conversions.ToString(1));

                    //traitement pour les serveurs terminaux applicatif
                    Fnc_InfraAssystNotes.SetAssystNotesRole("MAINAPPMSG", Conversions.ToString(1));
                }

                //si la version 6 est là
                if (My.MyProject.Computer.FileSystem.FileExists(GsHDAPO + @"\apo\ubin\win\apowin.exe"))
                {

                    //cas du compte Administrateur
                    if (Strings.InStr(LSUSERNAME, "PH00-USR00", Microsoft.VisualBasic.CompareMethod.Text) != 0)
                        Fnc_InfraAssystNotes.SetAssystNotesRole("MAINAPPUPD", Conversions.ToString(1));

                    //traitement pour les serveurs terminaux applicatif
                    Fnc_InfraAssystNotes.SetAssystNotesRole("MAINAPPMSG", Conversions.ToString(1));
                }

                // Presence of this fixed executable turns on the MAINAPPUPD role as well as a
                // secondary message role, independently of the user-name checks above.
                if (My.MyProject.Computer.FileSystem.FileExists(@"C:\Centor\Exe\Centor.exe"))
                {
                    Fnc_InfraAssystNotes.SetAssystNotesRole("MAINAPPUPD", Conversions.ToString(1));

                    //en standalone on envoi les messages pour voir les CENTOR
                    Fnc_InfraAssystNotes.SetAssystNotesRole("SECAPPMSG", Conversions.ToString(1));
                }
            }
            // Only iAssystNotesCount and iProcessCount feed the decision below; matching is by
            // substring, so each count may include processes whose names merely contain the
            // searched text.
            int iAssystNotesCount = FnIIsProcessRunning("assystnotes.exe");
            int iAssystWatchCount = FnIIsProcessRunning("assystwatch.exe");
            int iCheckerCount = FnIIsProcessRunning("ASSYSTNOTESCHECKER.exe");
            iProcessCount = FnIIsProcessRunning("INSTANOTES.exe");
            int iUpdAssystNotesCount = FnIIsProcessRunning("UPDASSYSTNOTES.exe");
            // The update path runs only when neither the main program nor the installer is
            // running; otherwise the method only posts a status message and falls through to the
            // final sleep.
            if (iAssystNotesCount == 0 & iProcessCount == 0)
            {
                // A case-insensitive substring test over the whole command line, so /install in
                // any case and at any position selects this branch.
                if (Strings.InStr(LSCommandLine, "/INSTALL", Microsoft.VisualBasic.CompareMethod.Text) != 0)
                {
                    //nettoyage, on drop le dernier run time erro error
                    LSProject = "ASSYSTNOTESCHECKER";
                    LSMessageUTC = 1;
                    LSMessageLevel = 3;
                    // Here LSMessageUTC is passed in the second position and LSMessageLevel in the
                    // third, the opposite order from the other SubPostANMessage calls in this
                    // method.
                    Fnc_InfraAssystNotes.SubPostANMessage(ref LSProject, ref LSMessageUTC, ref LSMessageLevel);

                    //on supprime le lock dans C:\Program Files (x86)\Syrafen Health Solutions\AssystNotes
                    if (My.MyProject.Computer.FileSystem.FileExists(LSProgramFilesx86 + @"\startassystnotes.ini"))
                    {
                        try
                        {
                            // A lock file that cannot be deleted is ignored and the update
                            // continues.
                            My.MyProject.Computer.FileSystem.DeleteFile(LSProgramFilesx86 + @"\startassystnotes.ini");
                        }
                        catch (Exception LoExit)
                        {
                            ProjectData.SetProjectError(LoExit);
                            ProjectData.ClearProjectError();
                        }
                    }

                    LSProject = "UPDASSYSTNOTES";
                    LSMessageLevel = 1000;
                    LSMessageUTC = 1;
                    Fnc_InfraAssystNotes.SubPostANMessage(ref LSProject, ref LSMessageLevel, ref LSMessageUTC);
                    bool LOResult = true;

                    // The downloader is rebuilt from an embedded resource beside the executable on
                    // every install run.
                    string LsDataFile = Application.StartupPath + @"\AN-Downloader.exe";
                    try
                    {
                        // Removes any previous copy first; a missing file or a failed delete is
                        // swallowed, and FileMode.Create below would truncate an existing file
                        // anyway.
                        My.MyProject.Computer.FileSystem.DeleteFile(LsDataFile);
                    }
                    catch(Exception LoException)
                    {
                        ProjectData.SetProjectError(LoException);
                        ProjectData.ClearProjectError();
                    }
                    try
                    {
                        // The using block closes the stream before the file is executed; if
                        // writing fails, LOResult turns false and the branch posts its failure
                        // code instead of running the downloader.
                        using (FileStream stream = new FileStream(LsDataFile, FileMode.Create))
                        {
                            stream.Write(My.Resources.Resources.AN_Downloader, 0, My.Resources.Resources.AN_Downloader.Length);
                        }
                    }
                    catch (Exception LoException)
                    {
                        ProjectData.SetProjectError(LoException);
                        LOResult = false;
                        ProjectData.ClearProjectError();
                    }

                    if (LOResult != false)
                    {
                        // Blocks until the downloader exits; its exit code is ignored, and success
                        // is judged only by whether the installer file appears at the /downdir
                        // path.
                        RunAndWait(LsDataFile, "/prj=UPDASSYSTNOTES /url=https://repo1.downloads.example/instanotes.exe /downdir=" + Application.StartupPath + @"\instanotes.exe", Application.StartupPath);

                        // Each outcome from here on posts SubPostANMessage with a different
                        // LSMessageUTC value, so the reported code tells which path was taken.
                        if (My.MyProject.Computer.FileSystem.FileExists(Application.StartupPath + @"\instanotes.exe"))
                        {

                            LSProject = "UPDASSYSTNOTES";
                            LSMessageLevel = 1000;
                            LSMessageUTC = 4;

                            Fnc_InfraAssystNotes.SubPostANMessage(ref LSProject, ref LSMessageLevel, ref LSMessageUTC);
                            // Runs the installer with /S and waits for that process to exit.
                            RunAndWait(Application.StartupPath + @"\instanotes.exe", "/S", Application.StartupPath);
                            // After the direct wait, the code polls every 10 seconds until no
                            // process name contains instanotes.exe; this wait has no upper bound,
                            // and the first check happens only after the first sleep.
                            do { Thread.Sleep(10000); iProcessCount = FnIIsProcessRunning("instanotes.exe"); }
                            while (!(iProcessCount == 0));

                            // The installer, its log and the downloader are deleted in separate
                            // try blocks so a failure on one does not skip the others.
                            try
                            {
                                My.MyProject.Computer.FileSystem.DeleteFile(Application.StartupPath + @"\instanotes.exe");
                            }
                            catch (Exception LoException)
                            {
                                ProjectData.SetProjectError(LoException);
                                ProjectData.ClearProjectError();
                            }

                            try
                            {
                                My.MyProject.Computer.FileSystem.DeleteFile(Application.StartupPath + @"\instanotes.exe.log");
                            }
                            catch (Exception LoException)
                            {
                                ProjectData.SetProjectError(LoException);
                                ProjectData.ClearProjectError();
                            }

                            try
                            {
                                My.MyProject.Computer.FileSystem.DeleteFile(LsDataFile);
                            }
                            catch (Exception LoException)
                            {
                                ProjectData.SetProjectError(LoException);
                                ProjectData.ClearProjectError();
                            }

                            // on redemarre assystwatch.exe et OUT
                            if (FnIIsProcessRunning("assystwatch.exe") == 0)
                            {
                                // The code posted depends only on whether a process matching
                                // assystwatch.exe is running after the install.
                                LSProject = "ASSYSTNOTESCHECKER";
                                LSMessageLevel = 1;
                                LSMessageUTC = 4;
                                Fnc_InfraAssystNotes.SubPostANMessage(ref LSProject, ref LSMessageLevel, ref LSMessageUTC);
                            }
                            else
                            {
                                LSProject = "ASSYSTNOTESCHECKER";
                                LSMessageLevel = 1;
                                LSMessageUTC = 5;
                                Fnc_InfraAssystNotes.SubPostANMessage(ref LSProject, ref LSMessageLevel, ref LSMessageUTC);
                            }
                        }
                        else
                        {
                            //si ce n'est pas la, c'est une erreur, on OUT open
                            LSProject = "ASSYSTNOTESCHECKER";
                            // Reached when the downloader ran but produced no installer file.
                            LSMessageLevel = 1;
                            LSMessageUTC = 7;
                            Fnc_InfraAssystNotes.SubPostANMessage(ref LSProject, ref LSMessageLevel, ref LSMessageUTC);
                        }
                    }
                    else
                    {
                        // On OUT EXE EXCEPTION
                        LSProject = "ASSYSTNOTESCHECKER";
                        LSMessageLevel = 1;
                        LSMessageUTC = 6;
                        Fnc_InfraAssystNotes.SubPostANMessage(ref LSProject, ref LSMessageLevel, ref LSMessageUTC);
                    }
                }
                else
                {
                    //si on est pas en /Install on OUT
                    LSProject = "ASSYSTNOTESCHECKER";
                    LSMessageLevel = 1;
                    LSMessageUTC = 8;
                    Fnc_InfraAssystNotes.SubPostANMessage(ref LSProject, ref LSMessageLevel, ref LSMessageUTC);
                }
            }
            else
            {
                //assynote is running , on OUT
                LSProject = "ASSYSTNOTESCHECKER";
                LSMessageLevel = 1;
                LSMessageUTC = 2;
                Fnc_InfraAssystNotes.SubPostANMessage(ref LSProject, ref LSMessageLevel, ref LSMessageUTC);
            }
            // The pause gives started processes time to release the files before the form is
            // disposed.
            Thread.Sleep(5000);   // donne 5 sec pour liberer les fichiers

            // Every branch of SubDoWork ends here, so the form is disposed after a single pass.
            Dispose();
        }

        /// <summary>
        /// Returns the text that follows the first occurrence of LSSeachValue, up to the next
        /// space, matched case-insensitively; it yields an empty string when the switch is absent
        /// or has no value.
        /// </summary>
        private string FnGetSParmValue(object LsParm, object LSSeachValue)
        {
            string lsParmValue;
            string LSRec;

            // Recherche d'une valeur de parametre dans la ligne de commande
            LSRec = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(" ", LSSeachValue), " "));

            checked
            {
                // Appending " search " guarantees both a match and a closing space. For "app.exe
                // /prg=abc /x" and "/prg=", the match starts at 9, so Mid from 14 gives "abc /x
                // /prg= ", whose first space is at 4, so 3 characters give "abc"; when the switch
                // is absent, the appended copy matches, the next character is a space, and the
                // length is 0.
                lsParmValue = Strings.Mid(Strings.Mid(Conversions.ToString(Operators.ConcatenateObject(LsParm, LSRec)), Strings.InStr(Conversions.ToString(Operators.ConcatenateObject(LsParm, LSRec)), Conversions.ToString(LSSeachValue), Microsoft.VisualBasic.CompareMethod.Text) + Strings.Len(RuntimeHelpers.GetObjectValue(LSSeachValue))), 1, Strings.InStr(Strings.Mid(Conversions.ToString(Operators.ConcatenateObject(LsParm, LSRec)), Strings.InStr(Conversions.ToString(Operators.ConcatenateObject(LsParm, LSRec)), Conversions.ToString(LSSeachValue), Microsoft.VisualBasic.CompareMethod.Text) + Strings.Len(RuntimeHelpers.GetObjectValue(LSSeachValue))), " ", Microsoft.VisualBasic.CompareMethod.Text) - 1);
            }

            return lsParmValue;
        }

        private void AssystNotesChecker_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Nothing in this handler changes the close; it leaves e.Cancel as it arrived.
            if (e.Cancel)
            {
            }
        }

        private void AssystNotesChecker_Disposed(object sender, EventArgs e)
        {
        }

        public void doit_RunWorkerCompleted()
        {
        }

        private void AssystNotesChecker_FormClosing(object sender, FormClosingEventArgs e)
        {
            Int32 Cancel;               // For argument emulation

            // Cancel starts at 0 and no case changes it, so every close reason falls through
            // without cancelling.
            Cancel = 0;
            switch (e.CloseReason)
            {
                case CloseReason.WindowsShutDown:
                    {
                        break;
                    }

                case CloseReason.UserClosing:
                    {
                        break;
                    }

                case CloseReason.TaskManagerClosing:
                    {
                        break;
                    }

                case CloseReason.FormOwnerClosing:
                    {
                        break;
                    }

                case CloseReason.MdiFormClosing:
                    {
                        break;
                    }

                default:
                    {
                        break;
                    }
            }

            if (Cancel != 0)
                e.Cancel = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void AssystNotesChecker_FormClosed(object sender, FormClosedEventArgs e)
        {
            // EndApp ends the whole application once the form has closed, rather than returning to
            // the message loop.
            ProjectData.EndApp();
        }


        /// <summary>
        /// Counts processes on the local machine whose name plus ".exe" contains the given text,
        /// ignoring case; because it matches substrings, searching for b.exe also counts a process
        /// named ab.
        /// </summary>
        public int FnIIsProcessRunning(string LSProcessexename)
        {
            int iProcessCount = 0;
            int ctr;
            Process[] proclist;
            proclist = Process.GetProcesses();
            checked
            {
                for (ctr = 0; ctr < proclist.Length; ctr++)
                {
                    // ProcessName carries no extension, so ".exe" is appended to let callers pass
                    // full executable names.
                    if (Strings.InStr(proclist[ctr].ProcessName + ".exe", LSProcessexename, Microsoft.VisualBasic.CompareMethod.Text) != 0)
                    {
                        iProcessCount = iProcessCount + 1;
                    }
                }
            }
            return iProcessCount;
        }

        public int RunAndWait(string LSProgram, string LSArguments, string LSWorkingDir)
        {
            // Bloc de code qui permet de lancer un autre programme puis d'attendre qu'il est terminé avant que le programme actuel ne continue à s'exécuter
            int iExitCode;
            Process MyProcess = new Process();
            MyProcess.StartInfo.FileName = LSProgram;
            // Arguments are assigned only when non-empty; an empty string leaves the default.
            if (Operators.CompareString(LSArguments, "", false) != 0)
                MyProcess.StartInfo.Arguments = LSArguments;
            MyProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            MyProcess.StartInfo.CreateNoWindow = true;
            MyProcess.StartInfo.WorkingDirectory = LSWorkingDir;
            // The child is started hidden and with no console window; an exception from Start,
            // such as a missing file, is not caught here and propagates to the caller.
            MyProcess.Start();
            // WaitForExit blocks the calling thread, which here is the UI thread, until the child
            // ends; ExitCode is read before Close releases the process handle.
            MyProcess.WaitForExit();
            iExitCode = MyProcess.ExitCode;
            MyProcess.Close();
            return iExitCode;
        }
        private bool IsRunAsAdministrator()
        {
            var wi = WindowsIdentity.GetCurrent();
            var wp = new WindowsPrincipal(wi);

            // With UAC on, a non-elevated token held by an administrator still reports false, so
            // this effectively tests for an elevated process.
            return wp.IsInRole(WindowsBuiltInRole.Administrator);
        }

        private bool RestartAsAdmin()
        {
            try
            {
                // Lancer une nouvelle instance de l'application en tant qu'administrateur
                ProcessStartInfo startInfo = new ProcessStartInfo()
                {
                    UseShellExecute = true,
                    WorkingDirectory = Environment.CurrentDirectory,
                    FileName = Application.ExecutablePath,
                    Arguments = string.Join(" ", Environment.GetCommandLineArgs(), 1, Environment.GetCommandLineArgs().Length - 1),
                    Verb = "runas" // Pour exécuter en tant qu'administrateur
                };

                // Verb runas needs UseShellExecute to be true; the arguments are joined from index
                // 1 on, so the executable path itself is not passed again.
                Process.Start(startInfo);
                Application.Exit();  // Fermer l'instance actuelle
                return true;
            }
            catch (Exception Ex)
            {
                // A refused elevation prompt or a failed start ends up here, and returning false
                // lets Load continue in the current, unelevated process.
                ProjectData.SetProjectError(Ex);
                ProjectData.ClearProjectError();
            }
            return false;
        }

    }
}
