/*
 * Sends a local file to a host over SCP from a WinForms UI. Upload disables the caller's controls
 * through enableFn, shows a wait cursor, runs the transfer on a pool thread, and restores both in
 * finally whatever the outcome. Inside the task it checks the host's SHA-256 key against the
 * SSHHostFingerPrints setting and asks the user to accept new or changed keys. It then opens a
 * session pinned to that key, puts the file, and waits for the remote file to leave the directory
 * listing. After the argument check, errors are shown through SysDialog.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics;
using WinSCP;

using System.Threading.Tasks;

namespace G5Config.Utility
{
    public class ScpManager
    {
        /// <summary>
        /// The argument check runs before the cursor or enableFn is touched; username and password
        /// are not checked.
        /// </summary>
        public async void Upload(Action<bool> enableFn, IPAddress remoteHost, string username, string password, string localFile, string remoteFile, string remoteFileDir)
        {
            if (string.IsNullOrEmpty(remoteFile) ||
                string.IsNullOrEmpty(remoteFileDir) ||
                string.IsNullOrEmpty(localFile) ||
                !File.Exists(localFile) ||
                enableFn == null ||
                remoteHost == null)
            {
                throw new ArgumentException("Parameters may not be empty or null.");
            }

            var cur = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                enableFn(false);

                // A return inside this lambda ends only the task, so a refused key still reaches
                // finally, which re-enables the controls.
                await Task.Run(() =>
                {
                    Stopwatch sw = new Stopwatch();

                    using WinSCP.Session session = new WinSCP.Session();

                    var fingerPrints = Properties.Settings.Default.SSHHostFingerPrints
                        ?.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => s.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                        .ToList();

                    Tuple<int, string> fingerPrintToUpdate = null;
                    // An entry matches when its first field equals the address's string form. Its
                    // list index and saved key are kept so that entry can be rewritten in place.
                    var currentFingerPrint = fingerPrints?.FirstOrDefault(k => k !=null && k.Length > 1 && k[0] == remoteHost.ToString());
                    if (currentFingerPrint != null)
                    {
                        fingerPrintToUpdate = Tuple.Create(fingerPrints.IndexOf(currentFingerPrint), currentFingerPrint[1]);
                    }

                    // These options serve only the key scan, which accepts any key; the session
                    // opened below requires the scanned fingerprint.
                    var sessionOption = new WinSCP.SessionOptions
                    {
                        Protocol = WinSCP.Protocol.Scp,
                        HostName = remoteHost.ToString(),
                        UserName = username,
                        Password = password,
                        SshHostKeyPolicy = WinSCP.SshHostKeyPolicy.GiveUpSecurityAndAcceptAny
                    };
                    var currentFingerPrintStr = session.ScanFingerprint(sessionOption, "SHA-256");
                    if (fingerPrintToUpdate != null)
                    {
                        if (fingerPrintToUpdate.Item2 != currentFingerPrintStr)
                        {
                            if (SysDialog.WarnYesNo($"Security warning: Remote host {remoteHost} fingerprint {currentFingerPrintStr} does not match saved one. Save this fingerprint instead: {fingerPrintToUpdate}?") == DialogResult.Yes)
                            {
                                fingerPrints[fingerPrintToUpdate.Item1][1] = currentFingerPrintStr;
                                Properties.Settings.Default.SSHHostFingerPrints = string.Join(";", fingerPrints.Select(k => k[0] + "," + k[1]).ToList());
                                Properties.Settings.Default.Save();
                            }
                            else return;  // Skip this host
                        }
                    }
                    else
                    {
                        if (SysDialog.InfoYesNo($"Accept remote host {remoteHost} finger print of: {currentFingerPrintStr}") == DialogResult.Yes)
                        {
                            Properties.Settings.Default.SSHHostFingerPrints += $";{remoteHost},{currentFingerPrintStr}";
                            Properties.Settings.Default.Save();
                        }
                        else return;  // Skip this host
                    }

                    sessionOption = new WinSCP.SessionOptions
                    {
                        Protocol = WinSCP.Protocol.Scp,
                        HostName = remoteHost.ToString(),
                        UserName = username,
                        Password = password,
                        SshHostKeyFingerprint = currentFingerPrintStr
                    };
                    session.Open(sessionOption);

                    // Upload files
                    var transferOptions = new TransferOptions();
                    // remoteFileDir is the PutFiles target. A failed transfer only shows an error
                    // and still goes on to the wait loop below.
                    var transferResult = session.PutFiles(localFile, remoteFileDir, false, transferOptions);
                    if (!transferResult.IsSuccess)
                    {
                        SysDialog.Error("The configuration was not sent: " + String.Join(Environment.NewLine, session.Output.ToArray()));
                    }
                    // The stopwatch starts after the transfer, so the time limit covers only the
                    // wait.
                    sw.Start();
                    // Re-lists remoteFileDir in a tight loop until no entry's FullName equals
                    // remoteFile. Elapsed.Seconds is the 0 to 59 seconds part of the span, so the
                    // limit is reached at about 41 seconds.
                    while (session.ListDirectory(remoteFileDir).Files.Any(f => f.FullName == remoteFile))
                    {
                        var elapsed = sw.Elapsed;
                        if (elapsed.Seconds > 40)
                        {
                            SysDialog.Error("Configuration upload timed out.");
                            break;
                        }
                    }
                    session.Close();
                });
            }
            catch (Exception ex)
            {
                // Exceptions from the task, including a failed Open, arrive here after the await
                // and are shown as a message.
                SysDialog.Error(ex.Message);
            }
            finally
            {
                Cursor.Current = cur;
                enableFn(true);
            }
        }
    }
}
