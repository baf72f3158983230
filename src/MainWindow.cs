/*
 * Runs the program's MDI main window, which holds the KotH being edited (koth), the copy being
 * played (kip) and the network role in host. A KotH is played in one of three roles: alone against
 * the program itself, as the host of a lobby reached directly or through a relay, or as a
 * participant who joined a lobby. Actions check host and kip before they act, and on the host they
 * are repeated to participants as Message objects. Incoming traffic arrives through hostReceived
 * on the host and clientReceived on a participant; these update kip, then refreshQuestionList,
 * updateButtons and redrawAllResultsDisplays bring the side panel in line. Options, the name and
 * panel sizes are written back to InitSettings as soon as they change. KotH files hold a name and
 * version header followed by a binary-serialized, scrambled copy of the KotH.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Media;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using KotHBot.Dialogs;
using KotHBot.LocalRunClientServer;
using KotHBot.RemoteClientServer;
using ALAZ.SystemEx.NetEx.SocketsEx;
using KotHBot.UserControls;

namespace KotHBot
{
    /// <summary>
    /// The MDI main window: holds the current KotH, the KotH in progress and its windows, the side
    /// panel that runs it, and the menus that reach every dialog.
    /// </summary>
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Written at the start of every KotH file and checked on load; also the name of the
        /// program's own chat person and the caption of message boxes.
        /// </summary>
        public const string PROGRAM_NAME = "KotHBot";
        /// <summary>
        /// Written after the name in KotH files; loadKotHFromFile reads it only to skip past it and
        /// never compares it.
        /// </summary>
        public const double VERSION_NUMBER = 1.0;
        /// <summary>
        /// The settings file sits beside the executable, not in the working directory.
        /// </summary>
        public static string settingsFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KotHBot.settings");
        /// <summary>
        /// Shared beep players; each is null when its WAV file is missing from the Sounds folder.
        /// </summary>
        public static SoundPlayer beepLow, beepHigh;

        /// <summary>
        /// Selfrun is the role with no lobby; hosting, joining or registering with a relay moves
        /// away from it, and lobbyClosed returns to it.
        /// </summary>
        public enum HostStatus { Selfrun, Server, Client }

        public delegate void TellDelegate(string text);
        public delegate string AskPasswordDelegate(bool lobby);
        public delegate string[] ChooseHostDelegate(ListOfHostsDialog dialog);

        /// <summary>
        /// Set only by hostLobby, connectToLobby, relayHostRegistered and lobbyClosed.
        /// </summary>
        private HostStatus host;
        /// <summary>
        /// The KotH opened or edited by the user. While a KotH runs, kip plays a clone of it, and
        /// updateKotH keeps the two in step.
        /// </summary>
        private KotH koth;
        private KotHInProgress kip;
        /// <summary>
        /// Holds one tab per answerer of the running KotH; set when a KotH starts or is joined, and
        /// cleared by endKotH.
        /// </summary>
        private ChatWindow answerWindow;
        private ListViewColumnSorter sorter;
        /// <summary>
        /// Whether leaderboard rows are shown. A participant takes this value from the host and
        /// cannot change it itself.
        /// </summary>
        private bool showLeaderboard;
        private LobbyServer lobbyServer;
        private LobbyClient lobbyClient;
        private ChatWindow lobbyWindow;
        private RelayHost relayHost;
        private ListOfHostsDialog hostsDialog;
        /// <summary>
        /// Participants who left the running KotH, on the host. They get no time for the next
        /// question until they join again. The list is emptied when a new KotH is run to the lobby.
        /// </summary>
        private List<Person> leftKotH;

        /// <summary>
        /// Tells the user what happened; asks for a password (true: the lobby's new password),
        /// giving null when cancelled. Both open a box; tests replace them.
        /// </summary>
        public TellDelegate Tell;
        public AskPasswordDelegate AskPassword;

        /// <summary>
        /// Shows the relay's hosts and gives the chosen host's name and password, or null when
        /// cancelled. It opens a box; tests replace it.
        /// </summary>
        public ChooseHostDelegate ChooseHost;

        /// <summary>
        /// The three delegates start out pointing at the box-showing methods, so tests can replace
        /// them afterwards. InitSettings.init runs before any setting is read. The panel width is
        /// set before layoutSidePanel because the layout sizes its boxes from that width.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            Tell = new TellDelegate(showMessage);
            AskPassword = new AskPasswordDelegate(showPasswordDialog);
            ChooseHost = new ChooseHostDelegate(showHostsDialog);
            InitSettings.init();
            host = HostStatus.Selfrun;
            showLeaderboard = true;
            leftKotH = new List<Person>();
            sorter = new ListViewColumnSorter(this);
            beepLow = loadSound("beepLow.wav");
            beepHigh = loadSound("beepHigh.wav");
            nameBox.Text = InitSettings.GetSingle().LastNameUsed;
            sidePanel.Width = InitSettings.GetSingle().PanelWidth;
            layoutSidePanel();
            updateMenus();
            updateButtons();
            Text = PROGRAM_NAME;
        }

        private static SoundPlayer loadSound(string name)
        {
            // Looks in the Sounds folder next to the executable; a missing file gives null instead
            // of a player.
            string path = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sounds"), name);
            return File.Exists(path) ? new SoundPlayer(path) : null;
        }

        #region properties

        public HostStatus Host
        {
            get { return host; }
        }

        public ComboBox AskQuestionsComboBox
        {
            get { return questionsComboBox; }
        }

        public ChatWindow AnswerWindows
        {
            get { return answerWindow; }
        }

        public KotH CurrentKotH
        {
            get { return koth; }
        }

        public KotHInProgress KotHInProgress
        {
            get { return kip; }
        }

        /// <summary>
        /// The name typed in the name box; a blank box gives null.
        /// </summary>
        public string UserName
        {
            // Trimmed, so ' abc ' gives 'abc' and a box of spaces gives null; every "Enter your
            // name first" check relies on that null.
            get { return nameBox.Text.Trim().Length > 0 ? nameBox.Text.Trim() : null; }
            set { nameBox.Text = value; }
        }

        #endregion

        #region KotH files and editing

        /// <summary>
        /// Writes the program's name, the version and the KotH scrambled with KotH.encrypt.
        /// </summary>
        public static void saveKotHToFile(KotH k, string filename)
        {
            // The save time is stamped on the live KotH and also set on the copy, so both carry
            // the same time whatever Clone copies.
            k.LastSavedTime = DateTime.Now;
            KotH copy = (KotH)k.Clone();
            copy.LastSavedTime = k.LastSavedTime;
            // encrypt is called on the clone, not on k.
            copy.encrypt();
            using (FileStream stream = new FileStream(filename, FileMode.Create))
            {
                // The writer is flushed before the formatter writes to the same stream, so the
                // header bytes come first in the file. The using block closes the stream.
                BinaryWriter writer = new BinaryWriter(stream);
                writer.Write(PROGRAM_NAME);
                writer.Write(VERSION_NUMBER);
                writer.Flush();
                new BinaryFormatter().Serialize(stream, copy);
            }
        }

        /// <summary>
        /// Reads a file written by saveKotHToFile; throws InvalidDataException for any other file.
        /// </summary>
        public static KotH loadKotHFromFile(string filename)
        {
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                KotH k;
                try
                {
                    BinaryReader reader = new BinaryReader(stream);
                    // Any failure while reading the header or the object is turned into one
                    // InvalidDataException that names the file. That includes the name mismatch
                    // thrown just below.
                    if (!reader.ReadString().Equals(PROGRAM_NAME))
                    {
                        throw new InvalidDataException();
                    }
                    // The version is read only to move past it, so a file with any version number
                    // is accepted.
                    reader.ReadDouble();
                    k = (KotH)new BinaryFormatter().Deserialize(stream);
                }
                catch (Exception)
                {
                    throw new InvalidDataException("The file \"" + Path.GetFileName(filename) + "\" is not a KotH file.");
                }
                // decrypt runs outside the try, so an error from it reaches the caller unchanged.
                // It reverses the encrypt applied by saveKotHToFile.
                k.decrypt();
                return k;
            }
        }

        private void openKotHMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = "KotH Files|*.koth";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Any load error, including a file that is not a KotH, is shown to the user,
                    // and the current KotH is kept.
                    updateKotH(loadKotHFromFile(openFileDialog.FileName));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Open KotH", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void saveKotHMenuItem_Click(object sender, EventArgs e)
        {
            if (koth == null)
            {
                MessageBox.Show("There is no KotH to save.", "Save KotH", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            saveFileDialog.Filter = "KotH Files|*.koth";
            saveFileDialog.FileName = koth.Title + ".koth";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    saveKotHToFile(koth, saveFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Could not save the KotH: " + ex.Message, "Save KotH", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The editor's result becomes the current KotH; while a KotH runs, the running copy and
        /// the participants get it too.
        /// </summary>
        public void updateKotH(KotH k)
        {
            if (kip != null)
            {
                // old is captured before kip.Koth is replaced, so sendKotHUpdate can compare the
                // two versions.
                KotH old = kip.Koth;
                // Questions asked or cancelled while the editor was open stay as the running KotH has
                // them.
                for (int i = 0; i < old.Questions.Count && i < k.Questions.Count; i++)
                {
                    // Flags are matched by position. With 5 old questions and 7 new ones, the
                    // first 5 take the running flags and the last 2 keep their own.
                    k.Questions[i].Properties.BeenAsked = old.Questions[i].Properties.BeenAsked;
                }
                kip.Koth = k;
                // Only the host forwards an edit to participants; a self-run KotH just takes it.
                if (host == HostStatus.Server)
                {
                    sendKotHUpdate(old, k);
                }
            }
            // The edited KotH also becomes koth, so the next run starts from it.
            koth = k;
            refreshQuestionList();
            updateMenus();
        }

        /// <summary>
        /// Opens the KotH editor as an MDI child, on a new KotH or on the current one (the running
        /// copy while a KotH runs).
        /// </summary>
        public KotHEditor openKotHEditor(bool newKotH)
        {
            // A new KotH opens with no KotH and no running game. An edit starts from kip.Koth
            // while a KotH runs, otherwise from koth, and is given kip, which is null when nothing
            // runs.
            KotHEditor editor = new KotHEditor(newKotH ? null : (kip != null ? kip.Koth : koth), newKotH ? null : kip);
            editor.MdiParent = this;
            editor.Show();
            return editor;
        }

        /// <summary>
        /// True when the current KotH has no password or the given one is its password.
        /// </summary>
        public bool isKotHPasswordRight(string password)
        {
            // Returns false when there is no current KotH. A protected KotH compares the password
            // with Equals, which is exact and case-sensitive.
            return koth != null && (!koth.IsPassProtected || koth.Password.Equals(password));
        }

        private void newKotHMenuItem_Click(object sender, EventArgs e)
        {
            openKotHEditor(true);
        }

        private void editKotHMenuItem_Click(object sender, EventArgs e)
        {
            if (koth == null)
            {
                MessageBox.Show("There is no KotH to edit. Make a new one or open one first.", "Edit KotH", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Only a protected KotH asks for its password. Cancelling the box, or giving a wrong
            // password, leaves the editor closed.
            if (koth.IsPassProtected)
            {
                EnterPasswordDialog dialog = new EnterPasswordDialog(false);
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (!isKotHPasswordRight(dialog.Password))
                {
                    MessageBox.Show("The password is not correct.", "Edit KotH", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            openKotHEditor(false);
        }

        private void saveProfileMenuItem_Click(object sender, EventArgs e)
        {
            if (koth != null)
            {
                new SaveResultsDialog(koth, null).ShowDialog();
            }
        }

        private void saveResultsMenuItem_Click(object sender, EventArgs e)
        {
            if (kip != null)
            {
                new SaveResultsDialog(kip, null).ShowDialog();
            }
        }

        /// <summary>
        /// Writes the log of the active chat window to the file.
        /// </summary>
        public void saveChatLog(ChatWindow window, string filename)
        {
            // Each newline in the log becomes the platform's line ending, so the file shows one
            // chat line per line.
            File.WriteAllText(filename, window.getFormattedLogString().Replace("\n", Environment.NewLine));
        }

        private void saveChatLogMenuItem_Click(object sender, EventArgs e)
        {
            // The active MDI child must be a chat window; the lobby window and the answer window
            // both qualify.
            ChatWindow window = ActiveMdiChild as ChatWindow;
            if (window == null)
            {
                MessageBox.Show("Select a chat window first.", "Save Chat Log", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            saveFileDialog.Filter = "Text Files|*.txt";
            saveFileDialog.FileName = "Chat Log.txt";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    saveChatLog(window, saveFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Could not save the chat log: " + ex.Message, "Save Chat Log", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which saves the settings once more.
            Close();
        }

        #endregion

        #region running a KotH

        private void selfRunMenuItem_Click(object sender, EventArgs e)
        {
            string problem = selfRun();
            if (problem != null)
            {
                MessageBox.Show(problem, "Self-Run KotH", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Starts the current KotH for the user alone; returns why it cannot, or null.
        /// </summary>
        public string selfRun()
        {
            string problem = canStartKotH();
            if (problem != null)
            {
                return problem;
            }
            // A self-run KotH needs the Selfrun role, because chatTextEntered would otherwise send
            // its answers over the lobby connection.
            if (host != HostStatus.Selfrun)
            {
                return "Leave the lobby first.";
            }
            Person player = new Person(UserName);
            // The program's own person, named PROGRAM_NAME, hosts the self-run game.
            Person bot = new Person(PROGRAM_NAME, true);
            answerWindow = new ChatWindow(false);
            // There is one tab, titled with the player's name. The same title fetches its chat box
            // for kip on the next line.
            answerWindow.addNewChatTab(player.Name, bot, player);
            // kip gets a clone of koth, not koth itself.
            kip = new KotHInProgress((KotH)koth.Clone(), answerWindow.getChatWithTabTitle(player.Name), bot, this);
            kip.IsSelfRun = true;
            kip.addPerson(player);
            // kip writes the countdown into the side panel's timeLabel.
            kip.TimeLabel = timeLabel;
            showAnswerWindow();
            kip.showStartingMessages(KotHInProgress.StartingBotMessages.Selfrun);
            return null;
        }

        /// <summary>
        /// Checks run in this order: a KotH with at least one question, no KotH already running,
        /// then a name. The first failing check gives the message returned.
        /// </summary>
        private string canStartKotH()
        {
            if (koth == null || koth.Questions.Count == 0)
            {
                return "Make or open a KotH with at least one question first.";
            }
            if (kip != null)
            {
                return "A KotH is already running.";
            }

            if (UserName == null)
            {
                return "Enter your name first.";
            }
            return null;
        }

        /// <summary>
        /// Shared by all three ways a KotH starts: self-run, running to the lobby, and joining as a
        /// participant. It links the window to kip, sends its typing to chatTextEntered and brings
        /// the side panel up to date.
        /// </summary>
        private void showAnswerWindow()
        {
            answerWindow.KothInProgress = kip;
            answerWindow.Text = kip.Koth.Title;
            answerWindow.MdiParent = this;
            answerWindow.addNewTextEnteredDelegate(new TextEnteredDelegate(chatTextEntered));
            answerWindow.Show();
            refreshQuestionList();
            redrawAllResultsDisplays();
            updateMenus();
        }

        /// <summary>
        /// What the user types in any chat box: lobby chat, an answer, a note or a command.
        /// </summary>
        public void chatTextEntered(object sender, string text)
        {
            // sender is the chat box the text came from; the lobby window's box identifies itself
            // through IsLobby.
            ChatBox box = (ChatBox)sender;
            if (box.IsLobby)
            {
                lobbyTextEntered(text);
                return;
            }
            // Text typed into the answer window after the KotH ended is dropped.
            if (kip == null)
            {
                return;
            }
            // On the host the box is a participant's tab, so the speaker is that tab's host.
            // Elsewhere the speaker is the tab's answerer, which is the user.
            ChatMessage cm = new ChatMessage(host == HostStatus.Server ? box.Host.Name : box.Answerer.Name, text);
            cm.Koth = kip.Koth;
            // The kind is chosen in order: whisper, then host line, then an answer while a
            // question is being asked. Otherwise the default kind stays, as for a remark typed
            // between questions.
            if (Util.isWhisperString(text))
            {
                cm.Special = ChatMessage.EnumSpecialMessages.WhisperMessage;
            }
            else if (host == HostStatus.Server)
            {
                cm.Special = ChatMessage.EnumSpecialMessages.HostMessage;
            }
            else if (kip.State == KotHInProgress.States.AskingQuestion)
            {
                cm.Special = ChatMessage.EnumSpecialMessages.AnsweringQuestion;
                cm.QuestionIndex = kip.CurrentQuestionIndex;
            }
            // The line is always shown locally first, whatever is done with it next.
            box.addMessageToChat(cm);
            if (host == HostStatus.Server)
            {
                // The host's line goes only to the participant whose tab it was typed in.
                sendToPerson(box.Answerer, new Message(Message.Types.ChatMessage, cm));
            }
            else if (host == HostStatus.Client)
            {
                sendToHost(new Message(Message.Types.ChatMessage, cm));
            }
            else if (cm.Special != ChatMessage.EnumSpecialMessages.WhisperMessage)
            {
                // Self-run has no host to send to, so kip handles the line itself; whispers are
                // only shown.
                kip.processChatMessage(cm);
                redrawAllResultsDisplays();
            }
        }

        private void askQuestionButton_Click(object sender, EventArgs e)
        {
            askQuestion();
        }

        /// <summary>
        /// Asks the question chosen in the side panel.
        /// </summary>
        public void askQuestion()
        {
            // Nothing is asked when no question is selected, while a question is running, or when
            // the chosen question has already been asked.
            if (kip == null || questionsComboBox.SelectedIndex == -1 || kip.State == KotHInProgress.States.AskingQuestion
                || kip.Koth.Questions[questionsComboBox.SelectedIndex].Properties.BeenAsked)
            {
                return;
            }
            if (host == HostStatus.Server)
            {
                // While answers are still being tallied, the call goes to kip alone and no
                // StartQuestion is sent.
                if (kip.State == KotHInProgress.States.TallyingAnswers)
                {
                    kip.askQuestion();
                    return;
                }
                List<Person> waiting = new List<Person>();
                // Only lobby members that kip holds as the very same Person object, and that have
                // not left the KotH, get time for this question.
                foreach (Person p in lobbyServer.People)
                {
                    if (kip[p.Name] == p && !leftKotH.Contains(p))
                    {
                        waiting.Add(p);
                    }
                }
                kip.TimeStillGoing = waiting;
                // The index is read before kip.askQuestion because refreshQuestionList, if it runs
                // meanwhile, can move the selection.
                int index = questionsComboBox.SelectedIndex;
                kip.askQuestion();
                // Participants start the question from its index, and each one works out its own
                // time from the question's Time.
                sendToParticipants(new Message(Message.Types.StartQuestion, index));
            }
            else
            {
                // Without the host role, kip asks the selected question itself and nothing is
                // sent.
                kip.askQuestion();
            }
        }

        private void cancelQuestionButton_Click(object sender, EventArgs e)
        {
            cancelQuestion();
        }

        /// <summary>
        /// Cancels the question being asked or tallied, or else the asked question chosen in the
        /// side panel.
        /// </summary>
        public void cancelQuestion()
        {
            if (kip == null)
            {
                return;
            }
            // Example: while question 3 is being asked or tallied, question 3 is cancelled
            // whatever is selected. Between questions, the selected question is cancelled only if
            // it is in QuestionsAsked.
            int index = kip.CurrentQuestionIndex;
            if (kip.State != KotHInProgress.States.AskingQuestion && kip.State != KotHInProgress.States.TallyingAnswers)
            {
                index = questionsComboBox.SelectedIndex;
                if (index == -1 || !kip.QuestionsAsked.Contains(index))
                {
                    return;
                }
            }
            kip.cancelQuestion(index);
            // The host tells participants which index was cancelled, so they cancel the same
            // question.
            if (host == HostStatus.Server)
            {
                sendToParticipants(new Message(Message.Types.CancelQuestion, index));
            }
            // The list is rebuilt after kip has cancelled, so it shows kip's new state.
            refreshQuestionList();
            updateButtons();
        }

        private void endTimeButton_Click(object sender, EventArgs e)
        {
            endTime();
        }

        private void addTimeButton_Click(object sender, EventArgs e)
        {
            // secondsBox holds seconds: 15 becomes 15000 ms, and the subtract button sends -15000.
            addTime((int)secondsBox.Value * 1000);
        }

        private void subtractTimeButton_Click(object sender, EventArgs e)
        {
            addTime(-(int)secondsBox.Value * 1000);
        }

        public void endTime()
        {
            // Only a question that is being asked has a clock to stop.
            if (kip == null || kip.State != KotHInProgress.States.AskingQuestion)
            {
                return;
            }
            if (host == HostStatus.Server)
            {
                // Participants are told before the host's own timer ends.
                sendToParticipants(new Message(Message.Types.EndTime));
            }
            kip.endTimer();
        }

        /// <summary>
        /// Adds milliseconds to the clock of the question being asked (negative subtracts).
        /// </summary>
        public void addTime(int ms)
        {
            if (kip == null || kip.State != KotHInProgress.States.AskingQuestion)
            {
                return;
            }
            // The host changes its own clock first, then sends participants the same number of
            // milliseconds.
            kip.addTimeToTimer(ms);
            if (host == HostStatus.Server)
            {
                sendToParticipants(new Message(Message.Types.TimeAdded, ms));
            }
        }

        /// <summary>
        /// The KotH window is closing: the host ends the KotH for all, a participant leaves it.
        /// </summary>
        public void abortKotHInProgress()
        {
            // true means a participant who closes the window tells the host; the host tells
            // participants either way.
            endKotH(true);
        }

        private void endKotH(bool tellOthers)
        {
            if (kip == null)
            {
                return;
            }
            // tellOthers is false when the host ended the KotH, so a participant does not send the
            // abort back to it.
            if (host == HostStatus.Server)
            {
                sendToParticipants(new Message(Message.Types.AbortKothInProgress));
            }
            else if (host == HostStatus.Client && tellOthers)
            {
                sendToHost(new Message(Message.Types.AbortKothInProgress));
            }
            // forceEnd runs before kip is cleared. After that the side panel is rebuilt for no
            // running KotH, and --:--.- marks a stopped clock.
            kip.forceEnd();
            kip = null;
            answerWindow = null;
            timeLabel.Text = "--:--.-";
            refreshQuestionList();
            redrawAllResultsDisplays();
            updateMenus();
        }

        private void tiebreakersMenuItem_Click(object sender, EventArgs e)
        {
            if (kip == null)
            {
                return;
            }
            // The dialog gets kip and whether this window hosts; HasChanged decides whether
            // anything is redrawn or sent.
            TiebreakerDialog dialog = new TiebreakerDialog(kip, host == HostStatus.Server);
            dialog.ShowDialog();
            if (dialog.HasChanged)
            {
                tiebreakersChanged();
            }
        }

        /// <summary>
        /// Tiebreakers were edited: redraw, and on the host tell the participants.
        /// </summary>
        public void tiebreakersChanged()
        {
            if (host == HostStatus.Server)
            {
                // Every participant's current tiebreaker is sent, not only the edited ones, and
                // participants overwrite theirs by name.
                List<Tiebreaker> list = new List<Tiebreaker>();
                foreach (Person p in kip.Participants)
                {
                    list.Add(new Tiebreaker(p.Name, p.KothResults.Tiebreaker));
                }
                sendToParticipants(new Message(Message.Types.TiebreakerUpdated, list));
            }
            redrawAllResultsDisplays();
        }

        private void viewPendingButton_Click(object sender, EventArgs e)
        {
            // Only the host keeps pending changes to view.
            if (kip != null && host == HostStatus.Server)
            {
                new ViewPendingChangesDialog(kip.PendingChanges, kip.PendingNewMarks, kip.Koth).ShowDialog();
            }
        }

        #endregion

        #region side panel

        /// <summary>
        /// Fills the question list; asked questions are marked. The selection moves to the first
        /// question not yet asked.
        /// </summary>
        private void refreshQuestionList()
        {
            // While a KotH runs, the list shows the running copy, whose flags change as questions
            // are asked. Otherwise it shows the edited KotH, where no question counts as asked.
            KotH k = (kip != null) ? kip.Koth : koth;
            // The old selection is saved before Clear, which drops it.
            int selected = questionsComboBox.SelectedIndex;
            questionsComboBox.Items.Clear();
            if (k == null)
            {
                updateButtons();
                return;
            }
            int firstUnasked = -1;
            for (int i = 0; i < k.Questions.Count; i++)
            {
                Question q = k.Questions[i];
                bool asked = kip != null && q.Properties.BeenAsked;
                if (!asked && firstUnasked == -1)
                {
                    firstUnasked = i;
                }
                // Example: a 60-character question shows its first 40 characters followed by
                // "...", and gets " [a]" once asked.
                string text = q.QuestionText.Replace('\n', ' ');
                questionsComboBox.Items.Add(q.Properties.QuestionNumberString + ". " + (text.Length > 40 ? text.Substring(0, 40) + "..." : text) + (asked ? " [a]" : ""));
            }
            // Selection rule: the first unasked question; if all have been asked, the old index
            // while it is still in range; otherwise nothing is selected.
            if (firstUnasked != -1)
            {
                questionsComboBox.SelectedIndex = firstUnasked;
            }
            else if (selected < k.Questions.Count)
            {
                questionsComboBox.SelectedIndex = selected;
            }
            updateButtons();
        }

        public void updateInterface_QuestionStarted(int index)
        {
            refreshQuestionList();
            // The question that was started is selected even if it is not the first unasked one.
            questionsComboBox.SelectedIndex = index;
            redrawAllResultsDisplays();
            // Buttons are set as for a question being asked.
            updateButtons(true);
        }

        public void updateInterface_QuestionAsked(int index)
        {
            refreshQuestionList();
            if (answerWindow != null)
            {
                // The answer window is told the question has ended.
                answerWindow.questionDone();
            }
            redrawAllResultsDisplays();
            updateButtons(false);
        }

        private void updateButtons()
        {
            updateButtons(kip != null && kip.State == KotHInProgress.States.AskingQuestion);
        }

        /// <summary>
        /// Enables the side panel's buttons for the state of the KotH and this window's role.
        /// </summary>
        private void updateButtons(bool asking)
        {
            bool running = kip != null;
            // runs means this window controls the KotH, as host or self-run; a participant gets no
            // question controls.
            bool runs = running && host != HostStatus.Client;
            askQuestionButton.Enabled = runs && !asking;
            cancelQuestionButton.Enabled = runs;
            endTimeButton.Enabled = addTimeButton.Enabled = subtractTimeButton.Enabled = runs && asking;
            questionsComboBox.Enabled = runs;
            // Submitting marks needs the host role, no question running, and kip tallying answers.
            submitMarksButton.Enabled = running && host == HostStatus.Server && !asking && kip.State == KotHInProgress.States.TallyingAnswers;
            commitChangesButton.Enabled = running && host == HostStatus.Server && kip.PendingChanges.Count > 0;
            // Viewing needs pending changes or pending new marks, while commit needs pending
            // changes alone.
            viewPendingButton.Enabled = running && host == HostStatus.Server && kip.PendingChanges.Count + kip.PendingNewMarks.Count > 0;
        }

        public void updatePendingChanges()
        {
            // The count in the button text follows PendingChanges and reads 0 when no KotH runs.
            commitChangesButton.Text = "Commit Changes (" + (kip == null ? 0 : kip.PendingChanges.Count) + ")";
            updateButtons();
        }

        /// <summary>
        /// Redraws the leaderboard, the response details and the answer windows' score boxes.
        /// </summary>
        public void redrawAllResultsDisplays()
        {
            // The sorter is removed before the rows are rebuilt so that Add does not re-sort after
            // every row; it is set back afterwards.
            leaderboardListView.ListViewItemSorter = null;
            leaderboardListView.Items.Clear();
            responseListView.Items.Clear();
            if (kip != null)
            {
                List<KotHInProgress.QuestionResults> ranks = new List<KotHInProgress.QuestionResults>();
                foreach (Person p in kip.Participants)
                {
                    ranks.Add(new KotHInProgress.QuestionResults(p.Name, p.KothResults.CurrentScore, p.KothResults.Tiebreaker));
                }
                // Sorted with QuestionResults.Compare, so rank numbers follow points and
                // tiebreaker.
                ranks.Sort(KotHInProgress.QuestionResults.Compare);
                // A participant with the leaderboard hidden adds no rows; the host and a self-run
                // player always do.
                for (int i = 0, rank = 1; i < ranks.Count && (showLeaderboard || host != HostStatus.Client); i++)
                {
                    // Equal points and equal tiebreaker share a rank: points 10, 10 and 7 with
                    // equal tiebreakers give ranks 1, 1 and 3.
                    if (i > 0 && (ranks[i].pts != ranks[i - 1].pts || ranks[i].tie != ranks[i - 1].tie))
                    {
                        rank = i + 1;
                    }
                    leaderboardListView.Items.Add(rank + ". " + ranks[i].name).SubItems.Add("" + ranks[i].pts);
                }
                // The sorter is given the participants so it can order the rows, then it sorts the
                // new rows.
                sorter.updateHashtable(kip.Participants);
                leaderboardListView.ListViewItemSorter = sorter;
                leaderboardListView.Sort();
                foreach (Person p in kip.Participants)
                {
                    // Response details show each participant's result for the current question,
                    // and only when that participant has one.
                    int direct = p.KothResults.getDirectIndex(kip.CurrentQuestionIndex);
                    if (direct >= 0 && direct < p.KothResults.QuestionResults.Count)
                    {
                        QuestionResults qr = p.KothResults.QuestionResults[direct];
                        int correct = 0;
                        // Counts the scores above zero, leaving the last two entries of Scores out
                        // of the count.
                        for (int i = 0; i < qr.Scores.Count - 2; i++)
                        {
                            if (qr.Scores[i] > 0)
                            {
                                correct++;
                            }
                        }
                        ListViewItem li = responseListView.Items.Add(p.Name);
                        li.SubItems.Add(Util.getSignedString(qr.TotalScore));
                        li.SubItems.Add(correct + " correct");
                    }
                }
                if (answerWindow != null)
                {
                    answerWindow.redrawGroupBox();
                }
            }
            // The leaderboard's label and border hide together with its rows.
            leaderboardLabel.Visible = leaderboardBorder.Visible = showLeaderboard || host != HostStatus.Client;
        }

        /// <summary>
        /// Places the leaderboard and the response details below the buttons at their set heights.
        /// </summary>
        private void layoutSidePanel()
        {
            // The boxes start 268 pixels down the panel. Each label sits 16 pixels above its box,
            // boxes are 4 pixels in from each side, and the two are 6 pixels apart.
            int top = 268;
            leaderboardLabel.Location = new System.Drawing.Point(6, top);
            leaderboardBorder.Bounds = new System.Drawing.Rectangle(4, top + 16, sidePanel.ClientSize.Width - 8, InitSettings.GetSingle().LeaderboardHeight);
            top = leaderboardBorder.Bottom + 6;
            responseLabel.Location = new System.Drawing.Point(6, top);
            responseBorder.Bounds = new System.Drawing.Rectangle(4, top + 16, sidePanel.ClientSize.Width - 8, InitSettings.GetSingle().ResponseHeight);
        }

        private void sideSplitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Dragging the splitter saves the new width and lays the boxes out again for it.
            setPanelWidth(sidePanel.Width);
        }

        #endregion

        #region options

        /// <summary>
        /// Check marks follow the saved settings; which items are enabled depends on the role and
        /// on whether a KotH runs.
        /// </summary>
        private void updateMenus()
        {
            InitSettings s = InitSettings.GetSingle();
            afterNameMenuItem.Checked = s.Timestamp == InitSettings.TimestampSetting.AfterName;
            beforeNameMenuItem.Checked = s.Timestamp == InitSettings.TimestampSetting.BeforeName;
            noTimestampMenuItem.Checked = s.Timestamp == InitSettings.TimestampSetting.None;
            normalFontMenuItem.Checked = s.Font == InitSettings.FontSetting.Normal;
            largerFontMenuItem.Checked = s.Font == InitSettings.FontSetting.Larger;
            largestFontMenuItem.Checked = s.Font == InitSettings.FontSetting.Largest;
            beep10MenuItem.Checked = s.Beep10;
            beep5MenuItem.Checked = s.Beep5;
            showLeaderboardMenuItem.Checked = showLeaderboard;
            // A participant's leaderboard is set by the host, so the item is disabled for a
            // participant.
            showLeaderboardMenuItem.Enabled = host != HostStatus.Client;
            runToLobbyMenuItem.Enabled = host == HostStatus.Server && kip == null;
            selfRunMenuItem.Enabled = kip == null;
            saveResultsMenuItem.Enabled = tiebreakersMenuItem.Enabled = kip != null;
            viewPendingMenuItem.Enabled = kip != null && host == HostStatus.Server;
            // Hosting or connecting needs the Selfrun role and no running KotH.
            hostLobbyMenuItem.Enabled = connectMenuItem.Enabled = host == HostStatus.Selfrun && kip == null;
            changeLobbyPasswordMenuItem.Enabled = host == HostStatus.Server;
            // New and Open are disabled while a KotH runs.
            newKotHMenuItem.Enabled = openKotHMenuItem.Enabled = kip == null;
            // Editing is disabled for a participant and during a self-run KotH.
            editKotHMenuItem.Enabled = host != HostStatus.Client && (kip == null || !kip.IsSelfRun);
        }

        /// <summary>
        /// Each setter stores the value in InitSettings, writes the file at once and refreshes the
        /// menus.
        /// </summary>
        public void setTimestamp(InitSettings.TimestampSetting t)
        {
            InitSettings.GetSingle().Timestamp = t;
            InitSettings.saveToFile();
            updateMenus();
        }

        /// <summary>
        /// Sets the font size and applies it to every open chat window.
        /// </summary>
        public void setFont(InitSettings.FontSetting f)
        {
            InitSettings.GetSingle().Font = f;
            InitSettings.saveToFile();
            // Only chat windows among the MDI children take the font; other children, such as
            // editors, are skipped.
            foreach (Form child in MdiChildren)
            {
                if (child is ChatWindow)
                {
                    ((ChatWindow)child).fontChanged(f);
                }
            }
            updateMenus();
        }

        public void setBeeps(bool beep10, bool beep5)
        {
            InitSettings.GetSingle().Beep10 = beep10;
            InitSettings.GetSingle().Beep5 = beep5;
            InitSettings.saveToFile();
            updateMenus();
        }

        public void setPanelHeights(int response, int leaderboard)
        {
            InitSettings.GetSingle().ResponseHeight = response;
            InitSettings.GetSingle().LeaderboardHeight = leaderboard;
            InitSettings.saveToFile();
            // New heights take effect at once through layoutSidePanel.
            layoutSidePanel();
        }

        public void setPanelWidth(int width)
        {
            sidePanel.Width = width;
            InitSettings.GetSingle().PanelWidth = width;
            InitSettings.saveToFile();
            layoutSidePanel();
        }

        private void afterNameMenuItem_Click(object sender, EventArgs e)
        {
            setTimestamp(InitSettings.TimestampSetting.AfterName);
        }

        private void beforeNameMenuItem_Click(object sender, EventArgs e)
        {
            setTimestamp(InitSettings.TimestampSetting.BeforeName);
        }

        private void noTimestampMenuItem_Click(object sender, EventArgs e)
        {
            setTimestamp(InitSettings.TimestampSetting.None);
        }

        private void normalFontMenuItem_Click(object sender, EventArgs e)
        {
            setFont(InitSettings.FontSetting.Normal);
        }

        private void largerFontMenuItem_Click(object sender, EventArgs e)
        {
            setFont(InitSettings.FontSetting.Larger);
        }

        private void largestFontMenuItem_Click(object sender, EventArgs e)
        {
            setFont(InitSettings.FontSetting.Largest);
        }

        private void beep10MenuItem_Click(object sender, EventArgs e)
        {
            setBeeps(!InitSettings.GetSingle().Beep10, InitSettings.GetSingle().Beep5);
        }

        private void beep5MenuItem_Click(object sender, EventArgs e)
        {
            setBeeps(InitSettings.GetSingle().Beep10, !InitSettings.GetSingle().Beep5);
        }

        private void resizeMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog starts from the saved heights; cancelling keeps them.
            ResizeDialog dialog = new ResizeDialog(InitSettings.GetSingle().ResponseHeight, InitSettings.GetSingle().LeaderboardHeight);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                setPanelHeights(dialog.ResponseHeight, dialog.LeaderboardHeight);
            }
        }

        private void nameBox_TextChanged(object sender, EventArgs e)
        {
            // Every change to the name box is saved trimmed, so the next start fills it in. This
            // includes a rename made through lobbyTextEntered.
            InitSettings.GetSingle().LastNameUsed = nameBox.Text.Trim();
            InitSettings.saveToFile();
        }

        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are written once more when the window closes.
            InitSettings.saveToFile();
        }

        #endregion

        #region lobby

        /// <summary>
        /// Hosts a lobby on this machine's port; returns why it cannot, or null.
        /// </summary>
        public string hostLobby(int port, string password)
        {
            if (UserName == null)
            {
                return "Enter your name first.";
            }
            // The host takes part in its own lobby as a Person created with true.
            Person me = new Person(UserName, true);
            lobbyServer = new LobbyServer(this, me, password);
            try
            {
                // If the port cannot be opened, the server is dropped and the role stays Selfrun.
                lobbyServer.start(port);
            }
            catch (Exception ex)
            {
                lobbyServer = null;
                return "Could not open port " + port + ": " + ex.Message;
            }
            // Only a port that opened successfully is remembered.
            InitSettings.GetSingle().LastPortUsed = port;
            InitSettings.saveToFile();
            host = HostStatus.Server;
            openLobbyWindow(me);
            // The host is listed in its own lobby window.
            lobbyWindow.addPersonToLobby(me);
            return null;
        }

        /// <summary>
        /// Joins the lobby at that address; returns why it cannot, or null.
        /// </summary>
        public string connectToLobby(string ip, int port)
        {
            if (UserName == null)
            {
                return "Enter your name first.";
            }
            lobbyClient = new LobbyClient(this, UserName);
            try
            {
                lobbyClient.connect(ip, port);
            }
            catch (Exception ex)
            {
                lobbyClient = null;
                return "Could not connect to " + ip + ":" + port + ": " + ex.Message;
            }
            // The address is remembered only after a successful connect.
            rememberAddress(ip, port);
            host = HostStatus.Client;
            // The host's name is not known yet, so the lobby tab gets a Person with an empty name.
            openLobbyWindow(new Person("", true));
            return null;
        }

        private void openLobbyWindow(Person hostPerson)
        {
            lobbyWindow = new ChatWindow(false);
            lobbyWindow.addNewChatTab("Lobby", hostPerson);
            lobbyWindow.MdiParent = this;
            // Typing here reaches chatTextEntered, which sends text from lobby boxes on to
            // lobbyTextEntered.
            lobbyWindow.addNewTextEnteredDelegate(new TextEnteredDelegate(chatTextEntered));
            lobbyWindow.Show();
            updateMenus();
        }

        public ChatWindow LobbyWindow
        {
            get { return lobbyWindow; }
        }

        public LobbyServer LobbyServer
        {
            get { return lobbyServer; }
        }

        public LobbyClient LobbyClient
        {
            get { return lobbyClient; }
        }

        /// <summary>
        /// A line from the program itself in the lobby window.
        /// </summary>
        public void showBotMessageInLobby(string text)
        {
            // Marked as a bot line and shown only locally; nothing is sent.
            ChatMessage cm = new ChatMessage(PROGRAM_NAME, text, true);
            cm.Special = ChatMessage.EnumSpecialMessages.BotMessage;
            showInLobby(cm);
        }

        /// <summary>
        /// Keeps the address last connected to for the next start.
        /// </summary>
        private void rememberAddress(string ip, int port)
        {
            InitSettings.GetSingle().LastIPUsed = ip;
            InitSettings.GetSingle().LastPortUsed = port;
            InitSettings.saveToFile();
        }

        public void showInLobby(ChatMessage cm)
        {
            // Lines that arrive after the lobby window has closed are dropped.
            if (lobbyWindow != null)
            {
                lobbyWindow.addMessageToChat("Lobby", cm);
            }
        }

        private void lobbyTextEntered(string text)
        {
            string newName;
            // A rename command is handled here and is not shown as chat.
            if (Util.isChangeUsernameString(text, out newName))
            {
                // A participant asks the host for the new name. The host renames itself only when
                // the name is free, and then its name box follows, which also saves the name.
                if (host == HostStatus.Client)
                {
                    lobbyClient.changeName(newName);
                }
                else if (!lobbyServer.renameHost(newName))
                {
                    showBotMessageInLobby("The name " + newName + " is already taken here.");
                }
                else
                {
                    UserName = newName;
                }
                return;
            }
            // The speaker is the host's Person on the host and the client's name elsewhere.
            ChatMessage cm = new ChatMessage(host == HostStatus.Server ? lobbyServer.HostPerson.Name : lobbyClient.Name, text, true);
            if (host == HostStatus.Server)
            {
                cm.Special = ChatMessage.EnumSpecialMessages.HostMessage;
            }
            // "/me waves" is shown as an action with the text "waves"; this kind replaces the host
            // kind.
            if (text.StartsWith("/me "))
            {
                cm.Special = ChatMessage.EnumSpecialMessages.SlashMe;
                cm.Text = text.Substring(4);
            }
            showInLobby(cm);
            if (host == HostStatus.Server)
            {
                // The host sends its line to everyone; a participant sends it to the host.
                sendMessageToEveryone(cm);
            }
            else
            {
                lobbyClient.send(new Message(Message.Types.ChatMessage, cm));
            }
        }

        private void sendToPerson(Person p, Message m)
        {
            lobbyServer.send(p, m);
        }

        private void sendToHost(Message m)
        {
            lobbyClient.send(m);
        }

        private void sendToParticipants(Message m)
        {
            lobbyServer.sendToAll(m, null);
        }

        public void sendMessageToEveryone(ChatMessage cm)
        {
            sendToParticipants(new Message(Message.Types.ChatMessage, cm));
        }

        /// <summary>
        /// Does nothing unless this window hosts through a relay.
        /// </summary>
        public void sendMessageToRemoteServer(Message m)
        {
            if (relayHost != null)
            {
                relayHost.send(m);
            }
        }

        /// <summary>
        /// A participant reports that its clock ran out for that question; hostReceived checks the
        /// index against the current one.
        /// </summary>
        public void sendFinishedQuestionMessageToServer(int index)
        {
            sendToHost(new Message(Message.Types.FinishedAskingQuestion, index));
        }

        /// <summary>
        /// The lobby window is closing: the host closes the lobby, a participant leaves it; a
        /// running KotH window closes with it.
        /// </summary>
        public void lobbyClosed()
        {
            // The KotH window closes first, without asking, while the lobby server or client still
            // exists. Its closing ends the KotH through abortKotHInProgress, which sends through
            // them.
            if (answerWindow != null)
            {
                answerWindow.ConfirmExit = false;
                answerWindow.Close();
            }
            if (lobbyServer != null)
            {
                lobbyServer.close();
            }
            if (relayHost != null)
            {
                relayHost.close();
            }
            if (lobbyClient != null)
            {
                lobbyClient.leave();
            }
            // All lobby state is cleared and the role returns to Selfrun, which enables hosting
            // and connecting again.
            lobbyServer = null;
            relayHost = null;
            lobbyClient = null;
            lobbyWindow = null;
            host = HostStatus.Selfrun;
            updateMenus();
            redrawAllResultsDisplays();
        }

        /// <summary>
        /// The lobby ended from the other side (kicked, refused or dropped): the windows close and
        /// the user is told why.
        /// </summary>
        public void lobbyEnded(string why)
        {
            // The lobby window is closed without asking, so it goes through the same cleanup as
            // when the user closes it.
            if (lobbyWindow != null)
            {
                lobbyWindow.ConfirmExit = false;
                lobbyWindow.Close();
            }
            // why is null when the user needs no message, as when the host list is cancelled.
            if (why != null)
            {
                Tell(why);
            }
        }

        private void hostLobbyMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog starts from the last address and port. Choosing a remote host sends
            // hosting through the relay instead of a local port.
            ConnectToDialog dialog = new ConnectToDialog(InitSettings.GetSingle().LastIPUsed, InitSettings.GetSingle().LastPortUsed, false);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string problem = dialog.RemoteHost ? hostThroughRelay(dialog.IPText, dialog.Port, dialog.Password) : hostLobby(dialog.Port, dialog.Password);
                if (problem != null)
                {
                    Tell(problem);
                }
            }
        }

        private void connectMenuItem_Click(object sender, EventArgs e)
        {
            ConnectToDialog dialog = new ConnectToDialog(InitSettings.GetSingle().LastIPUsed, InitSettings.GetSingle().LastPortUsed, true);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string problem = connectToLobby(dialog.IPText, dialog.Port);
                if (problem != null)
                {
                    Tell(problem);
                }
            }
        }

        private void changeLobbyPasswordMenuItem_Click(object sender, EventArgs e)
        {
            EnterPasswordDialog dialog = new EnterPasswordDialog(true);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                changeLobbyPassword(dialog.Password);
            }
        }

        /// <summary>
        /// The lobby's password for the next participant who joins; null removes it.
        /// </summary>
        public void changeLobbyPassword(string password)
        {
            // With a relay, the relay holds the password, so the new one is sent there; a local
            // lobby stores it on the server.
            if (relayHost != null)
            {
                relayHost.send(new Message(Message.Types.PasswordChanged, password));
            }
            else
            {
                lobbyServer.Password = password;
            }
        }

        private string showPasswordDialog(bool lobby)
        {
            EnterPasswordDialog dialog = new EnterPasswordDialog(lobby);
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return null;
            }
            // An OK with no password gives an empty string, so callers can tell it apart from
            // null, which means cancelled.
            return dialog.Password == null ? "" : dialog.Password;
        }

        private void showMessage(string text)
        {
            MessageBox.Show(this, text, PROGRAM_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Hosts a lobby through the remote relay at that address; the lobby window opens once the
        /// relay has registered the host. Returns why it cannot start, or null.
        /// </summary>
        public string hostThroughRelay(string ip, int port, string password)
        {
            if (UserName == null)
            {
                return "Enter your name first.";
            }
            // The server is created without a password; the password given goes to the relay on
            // connect.
            lobbyServer = new LobbyServer(this, new Person(UserName, true), null);
            relayHost = new RelayHost(this, lobbyServer);
            // The server and the relay refer to each other.
            lobbyServer.Relay = relayHost;
            try
            {
                relayHost.connect(ip, port, password);
            }
            catch (Exception ex)
            {
                lobbyServer = null;
                relayHost = null;
                return "Could not connect to the remote server at " + ip + ":" + port + ": " + ex.Message;
            }
            // The role stays Selfrun and no window opens until relayHostRegistered is called.
            rememberAddress(ip, port);
            return null;
        }

        /// <summary>
        /// Called once the relay accepts the host; only now does the role become Server and the
        /// lobby window open.
        /// </summary>
        public void relayHostRegistered()
        {
            host = HostStatus.Server;
            openLobbyWindow(lobbyServer.HostPerson);
            lobbyWindow.addPersonToLobby(lobbyServer.HostPerson);
        }

        /// <summary>
        /// The relay refused the host's name. Everything hostThroughRelay made is closed and
        /// dropped; the role was never changed.
        /// </summary>
        public void relayHostRefused()
        {
            string name = lobbyServer.HostPerson.Name;
            relayHost.close();
            relayHost = null;
            lobbyServer = null;
            Tell("The host name " + name + " is already in use on the remote server.");
        }

        /// <summary>
        /// The relay's list of hosts: refreshes the open list, or lets the user choose a host.
        /// </summary>
        public void hostsListed(List<HostInfo> hosts, ISocketConnection connection)
        {
            // While the box is already open, a new list only refreshes it. hostsDialog is set for
            // the length of the modal ChooseHost call and cleared after it.
            if (hostsDialog != null)
            {
                hostsDialog.refreshList(hosts);
                return;
            }
            hostsDialog = new ListOfHostsDialog(hosts, connection);
            string[] choice = ChooseHost(hostsDialog);
            hostsDialog = null;
            if (choice == null)
            {
                // Cancelling ends the connection without a message.
                lobbyEnded(null);
                return;
            }
            // The reply carries the user's name, the chosen host's name and the password as it was
            // given.
            lobbyClient.send(new Message(Message.Types.UsernamePassword, new UsernamePassword(lobbyClient.Name, choice[0], choice[1])));
        }

        private string[] showHostsDialog(ListOfHostsDialog dialog)
        {
            // Cancelling and pressing OK with no host selected both give null.
            if (dialog.ShowDialog(this) != DialogResult.OK || dialog.SelectedHost == null)
            {
                return null;
            }
            string password = dialog.Password;
            // Under Mono the password box that the list opens while it closes does not show.
            if (dialog.SelectedHost.password && password == null)
            {
                // Asked only when the chosen host needs a password and the list gave none; a
                // cancelled box gives null, which is passed on as it is.
                password = AskPassword(false);
            }
            return new string[] { dialog.SelectedHost.hostName, password };
        }

        #endregion

        #region KotH in a lobby

        private void runToLobbyMenuItem_Click(object sender, EventArgs e)
        {
            string problem = runToLobby();
            if (problem != null)
            {
                Tell(problem);
            }
        }

        /// <summary>
        /// Runs the current KotH to everyone in the hosted lobby; returns why it cannot, or null.
        /// </summary>
        public string runToLobby()
        {
            string problem = canStartKotH();
            if (problem != null)
            {
                return problem;
            }
            if (host != HostStatus.Server)
            {
                return "Host a lobby first.";
            }
            Person me = lobbyServer.HostPerson;
            answerWindow = new ChatWindow(true);
            // kip runs a clone of koth and uses the lobby window's first chat box for its own
            // lines, with the host as its host person.
            kip = new KotHInProgress((KotH)koth.Clone(), lobbyWindow.ChatBoxes[0], me, this);
            kip.IsSelfRun = false;
            kip.TimeLabel = timeLabel;
            // No one has left a new KotH yet, so the list of leavers starts empty.
            leftKotH.Clear();
            foreach (Person p in lobbyServer.People)
            {
                // Every lobby member except the host becomes a participant with a tab of its own.
                if (p != me)
                {
                    kip.addPerson(p);
                    answerWindow.addNewChatTab(p.Name, me, p);
                }
            }
            showAnswerWindow();
            kip.showStartingMessages(KotHInProgress.StartingBotMessages.Server);
            // Participants get the KotH after the starting messages are shown, each in a copy of
            // its own.
            foreach (Person p in kip.Participants)
            {
                sendKotHInProgress(p);
            }
            return null;
        }

        /// <summary>
        /// Sends a copy of the KotH in progress, its KotH scrambled, to one participant.
        /// </summary>
        private void sendKotHInProgress(Person p)
        {
            // The message goes to bytes and back to make a separate copy, and only the copy's KotH
            // is scrambled before sending.
            Message copy = Util.getBytesAsMessage(Util.getMessageAsBytes(new Message(Message.Types.NewKothInProgress, new NewKIPStruct(kip, showLeaderboard))));
            ((NewKIPStruct)copy.Object).kip.Koth.encrypt();
            sendToPerson(p, copy);
        }

        /// <summary>
        /// A lobby member who joined while a KotH runs becomes a participant (one who left it gets
        /// its own scores back).
        /// </summary>
        private void personJoinedKotH(Person p)
        {
            // A member who rejoins keeps the Person, and with it the scores, that kip already
            // holds under that name; only an unknown name is added.
            if (kip[p.Name] == null)
            {
                kip.addPerson(p);
            }
            // The member no longer counts as having left, gets time for any question in progress,
            // and receives a tab and the KotH.
            leftKotH.Remove(p);
            kip.addPersonToTimeStillGoing(p);
            answerWindow.addNewChatTab(p.Name, kip.Host, p);
            sendKotHInProgress(p);
            redrawAllResultsDisplays();
        }

        /// <summary>
        /// A lobby member took another name: the KotH's participant and its answer tab follow it.
        /// </summary>
        public void personRenamed(string oldName, string newName)
        {
            if (kip == null)
            {
                return;
            }
            // kip's participant is renamed when there is one; the tab is renamed either way.
            if (kip[oldName] != null)
            {
                kip[oldName].Name = newName;
            }
            answerWindow.renameTab(oldName, newName);
            redrawAllResultsDisplays();
        }

        /// <summary>
        /// What a participant sent the host about the KotH.
        /// </summary>
        public void hostReceived(Person p, Message m)
        {
            // This message marks a lobby member that has received its list of chatters; during a
            // KotH that member is made a participant.
            if (m.Type == Message.Types.ListOfAllChattersReceived)
            {
                if (kip != null)
                {
                    personJoinedKotH(p);
                }
                return;
            }
            // Every other message counts only when it comes from the Person object that kip holds
            // under that name.
            if (kip == null || kip[p.Name] != p)
            {
                return;
            }
            switch (m.Type)
            {
                case Message.Types.ChatMessage:
                    ChatMessage cm = (ChatMessage)m.Object;
                    cm.Koth = kip.Koth;
                    // The line is shown only if the participant still has a tab.
                    if (answerWindow.getChatWithTabTitle(p.Name) != null)
                    {
                        answerWindow.addMessageToChat(p.Name, cm);
                    }
                    // An answer is marked only while that participant's time is still running; a
                    // late answer is only shown.
                    if (cm.Special == ChatMessage.EnumSpecialMessages.AnsweringQuestion && kip.isTimeStillGoing(p))
                    {
                        kip.processChatMessage(cm);
                        redrawAllResultsDisplays();
                    }
                    break;
                case Message.Types.FinishedAskingQuestion:
                    // A report for an earlier question is ignored.
                    if ((int)m.Object == kip.CurrentQuestionIndex)
                    {
                        kip.timeFinishedOnClient(p);
                        updateButtons();
                    }
                    break;
                case Message.Types.AbortKothInProgress:
                    // Recorded as having left, so the next question gives this participant no
                    // time.
                    leftKotH.Add(p);
                    participantLeft(p);
                    break;
            }
        }

        /// <summary>
        /// A participant left the KotH (or the lobby): one who has answered nothing is removed
        /// everywhere.
        /// </summary>
        public void participantLeft(Person p)
        {
            if (kip == null || kip[p.Name] != p)
            {
                return;
            }
            kip.clientDisconnected(p);
            bool answered = false;
            // Any nonzero score, positive or negative, in any question counts as having answered,
            // and such a participant stays on the leaderboard.
            foreach (QuestionResults qr in p.KothResults.QuestionResults)
            {
                foreach (int score in qr.Scores)
                {
                    answered |= score != 0;
                }
            }
            if (!answered)
            {
                // A participant with only zero scores is removed from kip, from its tab and from
                // every participant's KotH.
                kip.removePerson(p);
                answerWindow.removeTab(p.Name);
                sendToParticipants(new Message(Message.Types.DeleteUserFromKoth, p.Name));
            }
            redrawAllResultsDisplays();
            updateButtons();
        }

        private void submitMarksButton_Click(object sender, EventArgs e)
        {
            submitMarks();
        }

        /// <summary>
        /// Makes the tallied marks of the question final, sends them to the participants and shows
        /// the results.
        /// </summary>
        public void submitMarks()
        {
            if (kip == null || host != HostStatus.Server || kip.State != KotHInProgress.States.TallyingAnswers)
            {
                return;
            }
            List<QuestionResultsWithName> marks = new List<QuestionResultsWithName>();
            foreach (QuestionResultsWithName qrn in kip.PendingNewMarks)
            {
                // Marks for a name kip does not hold, or for a question the person has no result
                // for, are dropped.
                Person p = kip[qrn.name];
                int direct = p == null ? -1 : p.KothResults.getDirectIndex(qrn.quesnum);
                if (direct >= 0)
                {
                    // The score moves by the difference: a question total of 2 marked as 5 adds 3
                    // to CurrentScore, and marked as 0 subtracts 2.
                    p.KothResults.CurrentScore += qrn.totalChange - p.KothResults.QuestionResults[direct].TotalScore;
                    // The new result, with its total, replaces the old one at the same position.
                    qrn.qr.TotalScore = qrn.totalChange;
                    p.KothResults.QuestionResults[direct] = qrn.qr;
                    // Participants get a fresh entry for each mark applied.
                    marks.Add(new QuestionResultsWithName(qrn.name, qrn.quesnum, qrn.qr));
                }
            }
            // Emptied once applied, so the same marks cannot be applied twice.
            kip.PendingNewMarks.Clear();
            sendToParticipants(new Message(Message.Types.MarksForLastQuestion, marks));
            // Results show on the host only after the marks have been sent.
            kip.showResultsForLastQuestion();
            updatePendingChanges();
        }

        private void commitChangesButton_Click(object sender, EventArgs e)
        {
            commitChanges();
        }

        /// <summary>
        /// Applies the pending changes to earlier questions here and on every participant.
        /// </summary>
        public void commitChanges()
        {
            if (kip == null || host != HostStatus.Server || kip.PendingChanges.Count == 0)
            {
                return;
            }
            List<QuestionResultsWithName> changes = new List<QuestionResultsWithName>();
            foreach (QuestionResultsWithName qrn in kip.PendingChanges)
            {
                // Each change is copied, with its totalChange, into a new list for the message;
                // PendingChanges itself is left for commitPendingChanges.
                QuestionResultsWithName copy = new QuestionResultsWithName(qrn.name, qrn.quesnum, qrn.qr);
                copy.totalChange = qrn.totalChange;
                changes.Add(copy);
            }
            // Participants are sent the changes before the host commits them.
            sendToParticipants(new Message(Message.Types.MarkChanges, changes));
            kip.commitPendingChanges();
        }

        private void showLeaderboardMenuItem_Click(object sender, EventArgs e)
        {
            setShowLeaderboard(!showLeaderboard);
        }

        /// <summary>
        /// Shows or hides the leaderboard; on the host the participants follow.
        /// </summary>
        public void setShowLeaderboard(bool show)
        {
            // A participant's own toggle is never sent; on the host during a KotH, participants
            // follow it.
            showLeaderboard = show;
            if (kip != null && host == HostStatus.Server)
            {
                sendToParticipants(new Message(Message.Types.ToggleLeaderboard, showLeaderboard));
            }
            updateMenus();
        }

        /// <summary>
        /// Sends participants the questions that the host's edit changed or added.
        /// </summary>
        private void sendKotHUpdate(KotH old, KotH updated)
        {
            // Questions are compared by position with isEqual. Example: with 5 old and 6 new
            // questions and question 2 edited, updatedIndices is [2], updated holds question 2 and
            // addToEnd holds question 5. Only changed and appended questions are sent.
            KotHUpdate update = new KotHUpdate(new List<Question>(), new List<int>(), new List<Question>());
            for (int i = 0; i < updated.Questions.Count; i++)
            {
                if (i >= old.Questions.Count)
                {
                    update.addToEnd.Add(updated.Questions[i]);
                }
                else if (!old.Questions[i].isEqual(updated.Questions[i]))
                {
                    update.updatedIndices.Add(i);
                    update.updated.Add(updated.Questions[i]);
                }
            }
            sendToParticipants(new Message(Message.Types.KothUpdates, update));
        }

        /// <summary>
        /// What the host sent a participant about the KotH.
        /// </summary>
        public void clientReceived(Message m)
        {
            if (m.Type == Message.Types.NewKothInProgress)
            {
                // The only message handled when no KotH runs, because it starts one.
                joinKotH((NewKIPStruct)m.Object);
                return;
            }
            // Every other message is ignored when no KotH runs.
            if (kip == null)
            {
                return;
            }
            switch (m.Type)
            {
                case Message.Types.ChatMessage:
                    ChatMessage cm = (ChatMessage)m.Object;
                    cm.Koth = kip.Koth;
                    // Host lines go to the participant's single tab.
                    answerWindow.ChatBoxes[0].addMessageToChat(cm);
                    break;
                case Message.Types.StartQuestion:
                    int index = (int)m.Object;
                    // The question's Time is in seconds, so 30 starts a 30000 ms clock.
                    kip.askQuestion(index, kip.Koth.Questions[index].Properties.Time * 1000);
                    break;
                case Message.Types.TimeAdded:
                    kip.addTimeToTimer((int)m.Object);
                    break;
                case Message.Types.EndTime:
                    kip.endTimer();
                    break;
                case Message.Types.CancelQuestion:
                    kip.cancelQuestion((int)m.Object);
                    refreshQuestionList();
                    break;
                case Message.Types.MarksForLastQuestion:
                    foreach (QuestionResultsWithName qrn in (List<QuestionResultsWithName>)m.Object)
                    {
                        // A mark for a name not yet known adds that person first, so the
                        // leaderboard shows everyone the host marked.
                        Person p = kip[qrn.name];
                        if (p == null)
                        {
                            p = new Person(qrn.name);
                            kip.addPerson(p);
                        }
                        p.KothResults.addQuestionResult(qrn.quesnum, qrn.qr);
                    }
                    kip.showResultsForLastQuestion();
                    break;
                case Message.Types.MarkChanges:
                    kip.commitPendingChanges((List<QuestionResultsWithName>)m.Object);
                    break;
                case Message.Types.KothUpdates:
                    KotHUpdate update = (KotHUpdate)m.Object;
                    for (int i = 0; i < update.updatedIndices.Count; i++)
                    {
                        // Changed questions are replaced by index and then new ones appended,
                        // matching how sendKotHUpdate built the update.
                        kip.Koth.Questions[update.updatedIndices[i]] = update.updated[i];
                    }
                    kip.Koth.Questions.AddRange(update.addToEnd);
                    // kip.Koth is set to itself so its setter runs again after the list was
                    // changed in place.
                    kip.Koth = kip.Koth;
                    refreshQuestionList();
                    break;
                case Message.Types.DeleteUserFromKoth:
                    if (kip[(string)m.Object] != null)
                    {
                        kip.removePerson(kip[(string)m.Object]);
                    }
                    redrawAllResultsDisplays();
                    break;
                case Message.Types.ToggleLeaderboard:
                    showLeaderboard = (bool)m.Object;
                    redrawAllResultsDisplays();
                    break;
                case Message.Types.TiebreakerUpdated:
                    foreach (Tiebreaker t in (List<Tiebreaker>)m.Object)
                    {
                        if (kip[t.name] != null)
                        {
                            kip[t.name].KothResults.Tiebreaker = t.tiebreaker;
                        }
                    }
                    redrawAllResultsDisplays();
                    break;
                case Message.Types.AbortKothInProgress:
                    // answerWindow is kept in a local because endKotH sets the field to null;
                    // false stops the abort from being sent back to the host.
                    ChatWindow window = answerWindow;
                    endKotH(false);
                    // The window closes without asking, and the lobby is told why.
                    window.ConfirmExit = false;
                    window.Close();
                    showBotMessageInLobby("The host has ended the KotH.");
                    break;
            }
        }

        /// <summary>
        /// A participant opens the KotH window of the KotH the host runs.
        /// </summary>
        private void joinKotH(NewKIPStruct s)
        {
            // A second KotH that arrives while one runs is ignored.
            if (kip != null)
            {
                return;
            }
            kip = s.kip;
            showLeaderboard = s.showLeaderboard;
            // The received kip came over the network, so its non-serialized parts are set up
            // first, then linked to this window's tab, timeLabel and this window.
            kip.initNonSerialized();
            string me = lobbyClient.Name;
            answerWindow = new ChatWindow(false);
            // The tab is titled with the participant's lobby name and answered by the Person that
            // kip holds under that name.
            answerWindow.addNewChatTab(me, kip.Host, kip[me]);
            kip.finishDeserialization(answerWindow.getChatWithTabTitle(me), timeLabel, this, true);
            showAnswerWindow();
            kip.processClientArrival();
        }

        #endregion
    }
}
