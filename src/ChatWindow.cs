/*
 * Hosts one or more chat tabs, each a ChatBox inside a TabPage. When a KotHInProgress is attached,
 * a scores panel below the tabs lists the selected tab's person's score for each asked question
 * and offers boxes for editing marks. The lists tabTitles, tabPages, chatBoxes, unreadTab and
 * answeredQ stay index-aligned, because addNewChatTab appends to each and removeTab removes the
 * same index from each. Selecting a tab rebuilds the list through redrawGroupBox. Selecting a row
 * fills the mark boxes, and leaving a box stores the edit as a pending mark in the game. Window
 * size, position and column widths are written to InitSettings and saved to file as they change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using KotHBot.UserControls;
using KotHBot.Dialogs;

namespace KotHBot
{
    public partial class ChatWindow : Form
    {
        /// <summary>
        /// Entry i of tabPages, tabTitles, chatBoxes, unreadTab and answeredQ all describe the same
        /// tab. This matches chatTabControl's own tab order because tabs are only appended and
        /// removed in step.
        /// </summary>
        private List<TabPage> tabPages;
        private List<string> tabTitles;
        private List<ChatBox> chatBoxes;
        /// <summary>
        /// Holds whether kothGroupBox is currently shown. changeGroupBoxVisibility compares against
        /// it, so the tab control is shrunk or grown by the panel height once per real change
        /// rather than on every call.
        /// </summary>
        private bool groupBoxVisible;
        /// <summary>
        /// Fixed by the constructor. When false, the mark panel is hidden and row selection does
        /// not touch the mark controls.
        /// </summary>
        private bool markChangingVisible;
        /// <summary>
        /// Every handler registered through addNewTextEnteredDelegate is kept here so that chat
        /// boxes created later by addNewChatTab also receive it.
        /// </summary>
        private List<TextEnteredDelegate> textEnteredDelegates;
        private KotHInProgress kothInProgress;
        private bool confirmExit;
        /// <summary>
        /// Set while a close is being handled so a re-entrant FormClosing returns at once; cleared
        /// again when the user cancels.
        /// </summary>
        private bool beginClosing;
        /// <summary>
        /// The person whose scores are shown, looked up by redrawGroupBox from the selected tab's
        /// text. It is null when no game is attached or no tab exists.
        /// </summary>
        private Person currentPerson;
        /// <summary>
        /// Positions 0..3 correspond to the first four answers of a question; answerBoxes follows
        /// the same order.
        /// </summary>
        private List<Label> answerLabels;
        private List<TextBox> answerBoxes;
        /// <summary>
        /// Also serves as the lock object guarding both unreadTab and answeredQ.
        /// </summary>
        private List<bool> unreadTab;
        /// <summary>
        /// An entry becomes true when a message arrives on that tab while a question is being asked
        /// or tallied. questionDone resets every entry to false.
        /// </summary>
        private List<bool> answeredQ;
        /// <summary>
        /// Both fonts copy the tab control's family, size and unit, differing only in style; the
        /// selected tab header is drawn in bold and the others in regular.
        /// </summary>
        private Font boldFont;
        private Font normalFont;

        /// <summary>
        /// Delegates with no game attached, which is lobby mode with the scores panel hidden.
        /// </summary>
        public ChatWindow(bool displayMarkChanging)
            : this(null, displayMarkChanging)
        { }

        public ChatWindow(KotHInProgress kip, bool displayMarkChanging)
        {
            // InitializeComponent has to run first because the steps below read the designer's
            // controls and fonts.
            InitializeComponent();
            tabPages = new List<TabPage>();
            chatBoxes = new List<ChatBox>();
            textEnteredDelegates = new List<TextEnteredDelegate>();
            tabTitles = new List<string>();
            currentPerson = null;
            kothInProgress = kip;
            this.groupBoxVisible = true;
            markChangingVisible = displayMarkChanging;
            // Must come after groupBoxVisible is set to true. It only acts when the requested
            // visibility differs from the stored flag, so the box is hidden first and shown again
            // for a game, which also hides the marks when they are not wanted.
            changeGroupBoxVisibility(false, displayMarkChanging);
            changeGroupBoxVisibility((kip != null), displayMarkChanging);
            confirmExit = true;
            beginClosing = false;
            unreadTab = new List<bool>();
            answeredQ = new List<bool>();
            answerLabels = new List<Label>();
            answerBoxes = new List<TextBox>();
            boldFont = new Font(chatTabControl.Font.FontFamily, chatTabControl.Font.Size, FontStyle.Bold, chatTabControl.Font.Unit);
            normalFont = new Font(chatTabControl.Font.FontFamily, chatTabControl.Font.Size, FontStyle.Regular, chatTabControl.Font.Unit);

            answerLabels.Add(answer0Label);
            answerLabels.Add(answer1Label);
            answerLabels.Add(answer2Label);
            answerLabels.Add(answer3Label);

            answerBoxes.Add(answer0Box);
            answerBoxes.Add(answer1Box);
            answerBoxes.Add(answer2Box);
            answerBoxes.Add(answer3Box);

            // A saved width below 5 for all three columns is treated as never saved, so the
            // designer widths (61, 265, 52) are stored as the settings. Otherwise the saved widths
            // are applied to the columns.
            if (InitSettings.GetSingle().QuestionColWidth < 5 && InitSettings.GetSingle().ScoreColWidth < 5 && InitSettings.GetSingle().TextColWidth < 5)
            {
                InitSettings.GetSingle().QuestionColWidth = this.kothListView.Columns[0].Width;
                InitSettings.GetSingle().TextColWidth = this.kothListView.Columns[1].Width;
                InitSettings.GetSingle().ScoreColWidth = this.kothListView.Columns[2].Width;
            }
            else
            {
                this.kothListView.Columns[0].Width = InitSettings.GetSingle().QuestionColWidth;
                this.kothListView.Columns[1].Width = InitSettings.GetSingle().TextColWidth;
                this.kothListView.Columns[2].Width = InitSettings.GetSingle().ScoreColWidth;
            }
        }

        /// <summary>
        /// Restores the size and position saved for the current mode: lobby values when no game is
        /// attached, answer-window values otherwise. Each pair is applied only when both numbers
        /// are positive, so 0 keeps the current size, and a saved x or y of 0 or below is never
        /// restored.
        /// </summary>
        public void setDefaultLocationAndSize()
        {
            if (kothInProgress == null)
            {
                if (InitSettings.GetSingle().LobbyW > 0 && InitSettings.GetSingle().LobbyH > 0)
                { Size = new Size(InitSettings.GetSingle().LobbyW, InitSettings.GetSingle().LobbyH); }
                if (InitSettings.GetSingle().LobbyX > 0 && InitSettings.GetSingle().LobbyY > 0)
                { Location = new Point(InitSettings.GetSingle().LobbyX, InitSettings.GetSingle().LobbyY); }
            }
            else
            {
                if (InitSettings.GetSingle().AnswerW > 0 && InitSettings.GetSingle().AnswerH > 0)
                { Size = new Size(InitSettings.GetSingle().AnswerW, InitSettings.GetSingle().AnswerH); }
                if (InitSettings.GetSingle().AnswerX > 0 && InitSettings.GetSingle().AnswerY > 0)
                { Location = new Point(InitSettings.GetSingle().AnswerX, InitSettings.GetSingle().AnswerY); }
            }
        }

        /// <summary>
        /// Attaching or detaching a game shows or hides the scores panel and rebuilds it. Assigning
        /// the instance already held does nothing.
        /// </summary>
        public KotHInProgress KothInProgress
        {
            get { return kothInProgress; }
            set
            {
                if (this.kothInProgress != value)
                {
                    this.kothInProgress = value;
                    // Reuses the constructor's choice about marks, since that flag never changes
                    // afterwards.
                    changeGroupBoxVisibility((value != null), markChangingVisible);
                    redrawGroupBox();
                }
            }
        }

        public bool ConfirmExit
        {
            get { return this.confirmExit; }
            set { this.confirmExit = value; }
        }

        public Person CurrentPerson
        {
            get { return currentPerson; }
        }

        public List<ChatBox> ChatBoxes
        {
            get { return chatBoxes; }
        }

        /// <summary>
        /// The title must belong to an existing tab, because getChatWithTabTitle returns null for
        /// an unknown one and the call would then be made on null.
        /// </summary>
        public void addMessageToChat(string tabTitle, ChatMessage m)
        {
            getChatWithTabTitle(tabTitle).addMessageToChat(m);
        }

        /// <summary>
        /// Delivers the same message to every tab, in tab order.
        /// </summary>
        public void addMessageToAllTabs(ChatMessage m)
        {
            for (int i = 0; i < chatBoxes.Count; i++)
            {
                chatBoxes[i].addMessageToChat(m);
            }
        }

        /// <summary>
        /// Builds the text of a saved chat log, judging the mode by the first chat box. In lobby
        /// mode only that box's text is written; otherwise every box is written under its
        /// answerer's name. With no tabs an empty string is returned.
        /// </summary>
        public String getFormattedLogString()
        {
            StringBuilder result = new StringBuilder();
            if (chatBoxes.Count > 0)
            {
                bool lobby = chatBoxes[0].IsLobby;
                // A single timestamp is taken so that the printed date and time come from the same
                // instant.
                DateTime t = DateTime.Now;
                
                result.Append(MainWindow.PROGRAM_NAME + " Chat Room Log ");
                if (lobby)
                { result.Append("(Lobby)"); }
                else
                { result.Append("(Answer Windows)"); }

                result.Append("\nSaved on " + t.ToLongDateString() + " at " + t.ToLongTimeString());
                result.Append("\n================================\n\n");

                if (lobby)
                {
                    result.Append(chatBoxes[0].getChatText());
                }
                else
                {
                    foreach (ChatBox c in chatBoxes)
                    {
                        // In answer mode every box needs its Answerer set, because the name is
                        // read from it here.
                        result.Append(c.Answerer.Name + "'s Answer Window\n==============\n\n");
                        result.Append(c.getChatText()).Append("\n\n");
                    }
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Lobby membership changes go to the tab titled exactly "Lobby", which must exist for the
        /// call to succeed.
        /// </summary>
        public void addPersonToLobby(Person p)
        {
            getChatWithTabTitle("Lobby").addPersonToLobby(p);
        }

        public void removePersonFromLobby(Person p)
        {
            getChatWithTabTitle("Lobby").removePersonFromLobby(p);
        }

        /// <summary>
        /// Removes the same index from every parallel list and from the tab control, then reselects
        /// a tab. The old selected index is kept if still valid, otherwise the last tab is chosen,
        /// or -1 when no tabs remain. Example: with three tabs and index 2 selected, removing any
        /// tab leaves two tabs, and 2 &gt;= 2 gives 1.
        /// </summary>
        public void removeTab(string tabTitle)
        {
            if (tabTitles.Contains(tabTitle))
            {
                // Read before removal so the earlier selected position is still known.
                int selectedIndex = this.chatTabControl.SelectedIndex;
                int index = tabTitles.IndexOf(tabTitle);
                tabTitles.RemoveAt(index);
                chatBoxes.RemoveAt(index);
                tabPages.RemoveAt(index);
                unreadTab.RemoveAt(index);
                answeredQ.RemoveAt(index);
                // Removing by the same index relies on the tab control's page order matching the
                // lists.
                this.chatTabControl.Controls.RemoveAt(index);
                if (tabTitles.Count == 0)
                {
                    selectedIndex = -1;
                }
                else if (selectedIndex >= tabTitles.Count)
                {
                    selectedIndex = tabTitles.Count - 1;
                }

                chatTabControl.SelectedIndex = selectedIndex;
            }
        }

        /// <summary>
        /// The tab keeps its chat under the new title, which stays the key of its person.
        /// </summary>
        public void renameTab(string oldTitle, string newTitle)
        {
            int index = tabTitles.IndexOf(oldTitle);
            if (index >= 0)
            {
                tabTitles[index] = newTitle;
                // Only the stored title and the page text change; the ChatBox, its flags and its
                // index stay. redrawGroupBox passes the page text to kothInProgress, so person
                // lookups use newTitle from here on.
                tabPages[index].Text = newTitle;
            }
        }

        /// <summary>
        /// Rebuilds while keeping the user's current row selection where possible.
        /// </summary>
        public void redrawGroupBox()
        {
            redrawGroupBox(false);
        }

        /// <summary>
        /// Rebuilds the score list for the selected tab's person. With forceSelect, the last row,
        /// which is the latest asked question listed, is selected. Otherwise the row selected
        /// before the rebuild is restored, clamped to the new row count. When the list comes out
        /// empty in either case, the mark controls are hidden.
        /// </summary>
        public void redrawGroupBox(bool forceSelect)
        {
            if (chatTabControl.TabCount == 0 || kothInProgress == null)
            {
                currentPerson = null;
            }
            else
            {
                // The game's indexer is keyed by the selected tab's text, so in game mode tab
                // titles must match what the game indexes persons by.
                currentPerson = kothInProgress[chatTabControl.SelectedTab.Text];
            }
            int selectedIndex = -1;
            // Captured before Items.Clear, since clearing the items also drops the selection.
            if (kothListView.SelectedIndices.Count > 0)
            { selectedIndex = kothListView.SelectedIndices[0]; }
            kothListView.Items.Clear();
            Person cp = currentPerson;
            if (cp != null)
            {
                this.kothGroupBox.Text = currentPerson.Name + "'s Scores";

                // Adds one row per asked question, in QuestionsAsked order, but only when the
                // person holds a result for it: getDirectIndex must be at least 0 and below the
                // QuestionResults count. Newlines in the question text become spaces so it fits
                // one row.
                foreach (int qIndex in kothInProgress.QuestionsAsked)
                {
                    if (cp.KothResults != null)
                    { 
                        if (cp.KothResults.QuestionResults.Count > cp.KothResults.getDirectIndex(qIndex))
                        {
                            if (cp.KothResults.getDirectIndex(qIndex) >= 0)
                            {
                                ListViewItem li = kothListView.Items.Add(kothInProgress.Koth.Questions[qIndex].Properties.QuestionNumberString);
                                li.SubItems.Add(kothInProgress.Koth.Questions[qIndex].QuestionText.Replace('\n', ' '));
                                // The score column shows getQuestionScore at the question's direct
                                // index.
                                li.SubItems.Add("" + cp.KothResults.getQuestionScore(cp.KothResults.getDirectIndex(qIndex)));
                            }
                        }
                    }
                }
                // The selection changes made below raise kothListView_SelectedIndexChanged, which
                // fills the mark boxes for the chosen row.
                kothListView.SelectedIndices.Clear();
                if (forceSelect)
                {
                    if (kothListView.Items.Count > 0)
                    {
                        kothListView.SelectedIndices.Add(kothListView.Items.Count - 1);
                        kothListView.EnsureVisible(kothListView.Items.Count - 1);
                        processMarkGroupBoxVisibility(kothListView.Items.Count - 1);
                    }
                    else
                    {
                        hideMarkChangingControls();
                    }
                }
                else if (selectedIndex != -1)
                {
                    if (kothListView.Items.Count > 0)
                    {
                        // Clamps to the last row when the list has shrunk; for example, a saved
                        // row 5 with only 3 rows now becomes row 2.
                        if (selectedIndex >= kothListView.Items.Count)
                        { selectedIndex = kothListView.Items.Count - 1; }
                        kothListView.SelectedIndices.Add(selectedIndex);
                        kothListView.EnsureVisible(selectedIndex);
                        processMarkGroupBoxVisibility(selectedIndex);
                    }
                    else
                    {
                        hideMarkChangingControls();
                    }
                }
            }
            else
            {
                // With no person, the mark controls are hidden only when the mark panel is in use
                // at all.
                this.kothGroupBox.Text = "No Person Loaded";
                if (this.markChangingVisible)
                {
                    this.hostLabel.Visible = this.hostBox.Visible = this.bonusBox.Visible = this.bonusLabel.Visible = false;
                    foreach (Label l in answerLabels)
                    {
                        l.Visible = false;
                    }
                    foreach (TextBox l in answerBoxes)
                    {
                        l.Visible = false;
                    }
                    this.moreAnswersButton.Visible = false;
                    this.undoChangesButton.Visible = false;
                }
            }
        }

        /// <summary>
        /// Hides every mark-editing control, whatever the value of markChangingVisible.
        /// </summary>
        public void hideMarkChangingControls()
        {
            foreach (Label l in answerLabels)
            {
                l.Visible = false;
            }
            foreach (TextBox l in answerBoxes)
            {
                l.Visible = false;
            }
            this.hostLabel.Visible = this.bonusLabel.Visible = this.hostBox.Visible = this.bonusBox.Visible = false;
            this.moreAnswersButton.Visible = false;
            this.undoChangesButton.Visible = false;
        }

        /// <summary>
        /// A title already present is ignored, so each title maps to exactly one tab. The new
        /// ChatBox gets changeColorOfTab as its callback so its messages can flag its own tab. Host
        /// is always set, while Answerer is set only when one is given.
        /// </summary>
        public void addNewChatTab(String tabTitle, Person host, Person answerer)
        {
            if (!tabTitles.Contains(tabTitle))
            {
                unreadTab.Add(false);
                answeredQ.Add(false);
                TabPage tp = new TabPage(tabTitle);
                ChatBox cb = new ChatBox(new ChangeTabColorDelegate(changeColorOfTab));
                cb.Host = host;
                if (answerer != null)
                {
                    cb.Answerer = answerer;
                }
                // Subscribes the handlers registered earlier, so a new tab raises text events to
                // the same listeners as the existing tabs.
                foreach (TextEnteredDelegate ted in textEnteredDelegates)
                {
                    cb.TextEnteredEvent += ted;
                }
                tabPages.Add(tp);
                chatTabControl.Controls.Add(tp);
                tp.Controls.Add(cb);
                // Filling the page makes the chat box resize together with its tab.
                cb.Dock = DockStyle.Fill;
                chatBoxes.Add(cb);
                tabTitles.Add(tabTitle);
            }
        }

        public void addNewChatTab(String tabTitle, Person host)
        {
            addNewChatTab(tabTitle, host, null);
        }

        /// <summary>
        /// Covers both the existing chat boxes and those created later. Registering the same
        /// delegate twice subscribes it twice.
        /// </summary>
        public void addNewTextEnteredDelegate(TextEnteredDelegate ted)
        {
            textEnteredDelegates.Add(ted);
            foreach (ChatBox cb in chatBoxes)
            {
                cb.TextEnteredEvent += ted;
            }
        }

        /// <summary>
        /// Showing the panel enables it and takes its height away from the tab control. Without
        /// marks, the mark panel is hidden and the list view fills the panel. Hiding the panel
        /// gives the height back to the tab control. Nothing here makes a hidden mark panel visible
        /// again.
        /// </summary>
        public void changeGroupBoxVisibility(bool visible, bool marksVisible)
        {
            if (groupBoxVisible != visible)
            {
                groupBoxVisible = visible;                
                if (visible)
                {
                    this.kothGroupBox.Enabled = this.kothGroupBox.Visible = true;
                    int width = this.chatTabControl.Size.Width;
                    int height = this.chatTabControl.Size.Height - this.kothGroupBox.Size.Height;
                    chatTabControl.Size = new Size(width, height);
                    if (!marksVisible)
                    {
                        this.markGroupBox.Enabled = this.markGroupBox.Visible = false;
                        kothListView.Dock = DockStyle.Fill;
                        // The text column takes the remaining width less 50 pixels. For example, a
                        // list 700 wide with columns of 61 and 52 gives 700 - 61 - 52 - 50 = 537.
                        kothListView.Columns[1].Width = kothListView.Size.Width - kothListView.Columns[0].Width - kothListView.Columns[2].Width - 50;
                    }
                }
                if (!visible)
                {   
                    this.kothGroupBox.Enabled = this.kothGroupBox.Visible = false;
                    int width = this.chatTabControl.Size.Width;
                    int height = this.chatTabControl.Size.Height + this.kothGroupBox.Size.Height;
                    chatTabControl.Size = new Size(width, height);
                }
            }
        }

        /// <summary>
        /// Finds the tab by exact title match and returns null when the title is absent.
        /// </summary>
        public ChatBox getChatWithTabTitle(string tabTitle)
        {
            int i = tabTitles.IndexOf(tabTitle);
            if (i >= 0)
            {
                return chatBoxes[i];
            }
            return null;
        }

        /// <summary>
        /// Unless confirmExit is false, asks the user before closing, wording the question by
        /// whether the parent window is a client. With a game attached, agreeing aborts the game
        /// through the parent; without one, the parent is told the lobby closed. Declining cancels
        /// the close. The casts require ParentForm to be a MainWindow.
        /// </summary>
        private void ChatWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (beginClosing)
            {
                return;
            }
            beginClosing = true;
            if (kothInProgress != null)
            {
                string dialogMessage = "If you close this window, you will stop running the KotH in progress. Do you want to continue?";
                if (((MainWindow)this.ParentForm).Host == MainWindow.HostStatus.Client)
                {
                    dialogMessage = "If you close this window, you will disconnect from the host. Do you want to continue?";
                }
                // Because the check short-circuits, with confirmExit false no dialog is shown and
                // the close goes straight ahead.
                if (confirmExit && DialogResult.Yes != MessageBox.Show(dialogMessage, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    e.Cancel = true;
                    // Cleared so that a later close attempt asks the user again.
                    beginClosing = false;
                }
                else
                {
                    ((MainWindow)this.ParentForm).abortKotHInProgress();
                }
            }
            else
            {
                string dialogMessage = "Are you sure you want to close the lobby and disconnect all clients?";
                if (((MainWindow)this.ParentForm).Host == MainWindow.HostStatus.Client)
                {
                    dialogMessage = "Are you sure you want to close the lobby and disconnect from the host?";
                }
                if (confirmExit && DialogResult.Yes != MessageBox.Show(dialogMessage, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                {
                    e.Cancel = true;
                    beginClosing = false;
                }
                else
                {
                    ((MainWindow)this.ParentForm).lobbyClosed();
                }
            }
        }

        /// <summary>
        /// A different tab means a different person, so the score list is rebuilt.
        /// </summary>
        private void chatTabControl_Selected(object sender, TabControlEventArgs e)
        {
            redrawGroupBox();
        }

        /// <summary>
        /// Hides all answer boxes first, so a question with fewer than four answers leaves the
        /// unused boxes hidden. With no row selected, the host, bonus and undo controls are hidden
        /// as well. Otherwise the boxes show the pending edit when one exists, or the saved
        /// results.
        /// </summary>
        private void kothListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = -1;
            if (kothListView.SelectedIndices.Count > 0)
            { index = kothListView.SelectedIndices[0]; }
            if (this.markChangingVisible)
            {
                foreach (Label l in answerLabels)
                {
                    l.Visible = false;
                }
                foreach (TextBox l in answerBoxes)
                {
                    l.Visible = false;
                }
                moreAnswersButton.Visible = false;

                if (index == -1)
                {
                    this.hostLabel.Visible = this.hostBox.Visible = this.bonusBox.Visible = this.bonusLabel.Visible = false;

                    undoChangesButton.Visible = false;
                    return;
                }
                this.undoChangesButton.Visible = true;
                Question q = this.kothInProgress.Koth.Questions[this.kothInProgress.QuestionsAsked[index]];
                QuestionResults qr = currentPerson.KothResults.QuestionResults[index];
                QuestionResults qrChanged;
                // Edits to the question now being tallied live in the pending new marks; edits to
                // other asked questions live in pending changes, keyed by question and person
                // name.
                bool currentQuestion = (this.kothInProgress.State == KotHInProgress.States.TallyingAnswers && 
                    this.kothInProgress.QuestionsAsked[index] == this.kothInProgress.CurrentQuestionIndex);
                    QuestionResultsWithName tempQR;
                    if (currentQuestion)
                    {
                        tempQR = this.kothInProgress.getPendingNewMark(currentPerson.Name);
                    }
                    else
                    {
                        tempQR = this.kothInProgress.getPendingChange(this.kothInProgress.QuestionsAsked[index], 
                            currentPerson.Name);
                    }
                    // With no pending edit, the saved results are shown and undo has nothing to
                    // undo.
                    if (tempQR == null)
                    {
                        qrChanged = qr;
                        undoChangesButton.Enabled = false;
                    }
                    else
                    {
                        qrChanged = tempQR.qr;
                        // For the current question, a pending mark whose scores equal the saved
                        // ones counts as unchanged, so undo stays disabled.
                        if (!(currentQuestion && qr.areScoresEqual(tempQR.qr)))
                        { undoChangesButton.Enabled = true; }
                        else
                        { undoChangesButton.Enabled = false; }
                    }
                this.hostLabel.Visible = this.hostBox.Visible = this.bonusBox.Visible = this.bonusLabel.Visible = true;
                // Score layout: answer scores come first by answer index, the bonus is second to
                // last and the host is last. With 5 scores, the host is Scores[4] and the bonus
                // Scores[3].
                this.hostBox.Text = qrChanged.Scores[qrChanged.Scores.Count - 1] + "";
                this.bonusBox.Text = qrChanged.Scores[qrChanged.Scores.Count - 2] + "";
                // Only four answer boxes exist, so any further answers are reached through the
                // separate dialog.
                if (q.Answers.Count > 4)
                {
                    moreAnswersButton.Visible = true;
                }
                for (int i = 0; i < Math.Min(q.Answers.Count, 4); i++)
                {
                    answerBoxes[i].Visible = answerLabels[i].Visible = true;
                    answerLabels[i].Text = q.Answers[i].PrimaryAnswer;
                    answerBoxes[i].Text = qrChanged.Scores[i] + "";
                }
                // Colours are computed against the saved results, so every pending difference is
                // highlighted.
                changeMarkBoxColors(qrChanged, qr, Math.Min(q.Answers.Count, 4));

                // Last step: decides whether the panel accepts edits for this row.
                processMarkGroupBoxVisibility(index);
            }
        }

        /// <summary>
        /// Disables the mark panel only while this row's question is still being asked and the
        /// person's time is running or they are disconnected; in every other case it is enabled.
        /// The index is a list row, mapped to a question through QuestionsAsked.
        /// </summary>
        public void processMarkGroupBoxVisibility(int index)
        {
            if (this.kothInProgress.State == KotHInProgress.States.AskingQuestion &&
                this.kothInProgress.CurrentQuestionIndex == this.kothInProgress.QuestionsAsked[index] &&
                this.kothInProgress.isTimeStillGoingOrDisconnected(currentPerson))
            {
                this.markGroupBox.Enabled = false;
            }
            else
            {
                this.markGroupBox.Enabled = true;
            }
        }

        /// <summary>
        /// Colours each box by the sign of new minus saved: green when higher, salmon when lower,
        /// the default window colour when equal. For example, a host score of 3 against a saved 5
        /// gives salmon. Only the first numBoxes answer boxes are coloured.
        /// </summary>
        private void changeMarkBoxColors(QuestionResults qr, QuestionResults oldqr, int numBoxes)
        {
            if (qr.Scores[qr.Scores.Count - 1] - oldqr.Scores[oldqr.Scores.Count - 1] > 0)
            {
                this.hostBox.BackColor = Color.PaleGreen;
            }
            else if (qr.Scores[qr.Scores.Count - 1] - oldqr.Scores[oldqr.Scores.Count - 1] < 0)
            {
                this.hostBox.BackColor = Color.Salmon;
            }
            else
            {
                this.hostBox.BackColor = SystemColors.Window;
            }

            if (qr.Scores[qr.Scores.Count - 2] - oldqr.Scores[oldqr.Scores.Count - 2] > 0)
            {
                this.bonusBox.BackColor = Color.PaleGreen;
            }
            else if (qr.Scores[qr.Scores.Count - 2] - oldqr.Scores[oldqr.Scores.Count - 2] < 0)
            {
                this.bonusBox.BackColor = Color.Salmon;
            }
            else
            {
                this.bonusBox.BackColor = SystemColors.Window;
            }

            for (int i = 0; i < numBoxes; i++)
            {
                if (qr.Scores[i] - oldqr.Scores[i] > 0)
                {
                    answerBoxes[i].BackColor = Color.PaleGreen;
                }
                else if (qr.Scores[i] - oldqr.Scores[i] < 0)
                {
                    answerBoxes[i].BackColor = Color.Salmon;
                }
                else
                {
                    answerBoxes[i].BackColor = SystemColors.Window;
                }
            }
        }

        /// <summary>
        /// Runs when a mark box loses focus. It finds the score slot the box edits and takes the
        /// base value from the pending edit if one exists, else from the saved results. The box is
        /// then checked through Util.ensureIntegerInput, and a differing value is stored as a
        /// pending new mark or a pending change. Finally the undo state and colours are refreshed.
        /// </summary>
        private void markBoxInWindow_Leave(object sender, EventArgs e)
        {
            if (this.kothListView.SelectedIndices.Count == 0)
            { return; }
            int index = this.kothListView.SelectedIndices[0];
            if (index == -1)
            { return; }
            TextBox t = (TextBox)sender;
            bool currentQuestion = (this.kothInProgress.State == KotHInProgress.States.TallyingAnswers &&
                this.kothInProgress.QuestionsAsked[index] == this.kothInProgress.CurrentQuestionIndex);
            QuestionResultsWithName qrwn;
            if (currentQuestion)
            {
                qrwn = this.kothInProgress.getPendingNewMark(currentPerson.Name);
            }
            else
            {
                qrwn = kothInProgress.getPendingChange(kothInProgress.QuestionsAsked[index], CurrentPerson.Name);
            }

            int i = -1;
            // Answer boxes map to slots 0..3; the loop stops at the first match.
            for (int j = 0; j < answerBoxes.Count && i == -1; j++)
            {
                if (sender == answerBoxes[j])
                {
                    i = j;
                }
            }
            if (i == -1)
            {
                // The host and bonus boxes map to the last and second-to-last slots; for example,
                // with 6 scores the host is slot 5 and the bonus slot 4.
                int length = CurrentPerson.KothResults.QuestionResults[index].Scores.Count;
                if (sender == hostBox)
                { i = length - 1; }
                else if (sender == bonusBox)
                { i = length - 2; }
            }

            int initial;
            if (qrwn == null)
            {
                initial = CurrentPerson.KothResults.QuestionResults[index].Scores[i];
            }
            else
            {
                initial = qrwn.qr.Scores[i];
            }
            // Starts from the base value; both arguments are passed by ref, and a pending edit is
            // saved only when the result differs from the base.
            int final = initial;
            Util.ensureIntegerInput(ref final, ref t);
            if (initial != final)
            {
                if (currentQuestion)
                {
                    this.kothInProgress.savePendingNewMark(currentPerson.Name, i, final);
                }
                else
                {
                    this.kothInProgress.savePendingChange(kothInProgress.QuestionsAsked[index], CurrentPerson.Name, i, final);
                }
            }

            // Read again after any save so the undo state and colours reflect what the game now
            // holds.
            QuestionResultsWithName tempQR;
            if (currentQuestion)
            {
                tempQR = kothInProgress.getPendingNewMark(currentPerson.Name);
            }
            else
            {
                tempQR = kothInProgress.getPendingChange(kothInProgress.QuestionsAsked[index], currentPerson.Name);
            }
            QuestionResults changed;
            if (tempQR == null)
            {
                changed = currentPerson.KothResults.QuestionResults[index];
            }
            else
            {
                changed = tempQR.qr;
            }
            if (tempQR == null || (currentQuestion && currentPerson.KothResults.QuestionResults[index].areScoresEqual(tempQR.qr)))
            { undoChangesButton.Enabled = false; }
            else
            { undoChangesButton.Enabled = true; }
            changeMarkBoxColors(changed, currentPerson.KothResults.QuestionResults[index], Math.Min(kothInProgress.Koth.Questions[kothInProgress.QuestionsAsked[index]].Answers.Count, 4));
        }

        /// <summary>
        /// For the question being tallied, the pending new mark is replaced by a fresh one built
        /// from the person's stored results, with totalChange set to its total score. The list is
        /// then re-sorted. For any other question, its pending change is removed. The panel is
        /// rebuilt in both cases.
        /// </summary>
        private void undoChangesButton_Click(object sender, EventArgs e)
        {
            if (this.kothListView.SelectedIndices.Count == 0)
            { return; }
            int selectedIndex = this.kothListView.SelectedIndices[0];
            bool currentQuestion = (this.kothInProgress.State == KotHInProgress.States.TallyingAnswers && this.kothInProgress.QuestionsAsked[selectedIndex] == this.kothInProgress.CurrentQuestionIndex);
            if (currentQuestion)
            {
                QuestionResultsWithName tempQR = kothInProgress.getPendingNewMark(currentPerson.Name);
                this.kothInProgress.PendingNewMarks.Remove(tempQR);
                this.kothInProgress.PendingNewMarks.Add(tempQR = new QuestionResultsWithName(currentPerson.Name, kothInProgress.QuestionsAsked[selectedIndex], currentPerson.KothResults.QuestionResults[kothInProgress.QuestionsAsked.Count - 1]));
                tempQR.totalChange = tempQR.qr.TotalScore;
                // Add puts the new entry at the end, so sorting keeps PendingNewMarks in
                // QuestionResultsWithName.Compare order.
                this.kothInProgress.PendingNewMarks.Sort(QuestionResultsWithName.Compare);
            }
            else
            {
                this.kothInProgress.removePendingChange(this.kothInProgress.QuestionsAsked[this.kothListView.SelectedIndices[0]], currentPerson.Name);
            }
            redrawGroupBox();
        }

        /// <summary>
        /// Opens a modal dialog with the selected row's results, its question number text, the
        /// person's name and the row index. The dialog is disposed after it closes, and the panel
        /// is rebuilt from the current results.
        /// </summary>
        private void moreAnswersButton_Click(object sender, EventArgs e)
        {
            if (this.kothListView.SelectedIndices.Count == 0)
            { return; }

            MoreAnswersDialog md = new MoreAnswersDialog(this.kothInProgress, currentPerson.KothResults.QuestionResults[this.kothListView.SelectedIndices[0]], 
                this.kothListView.Items[this.kothListView.SelectedIndices[0]].Text, currentPerson.Name, this.kothListView.SelectedIndices[0]);
            md.ShowDialog();
            md.Dispose();
            redrawGroupBox();
        }

        /// <summary>
        /// The callback given to every ChatBox, and it acts only while the mark panel is in use. It
        /// marks the tab unread unless that tab is selected. While a question is being asked or
        /// tallied it also marks the tab as answered, which reads kothInProgress and so needs a
        /// game attached. An unknown title is ignored.
        /// </summary>
        public void changeColorOfTab(string tabTitle)
        {
            if (this.markChangingVisible)
            {
                // Uses the same lock as chatTabControl_DrawItem and questionDone, since all three
                // touch the flag lists.
                lock (unreadTab)
                {
                    int index = tabTitles.IndexOf(tabTitle);
                    if (index < 0)
                    {
                        return;
                    }
                    else if (this.chatTabControl.SelectedIndex != index)
                    {
                        unreadTab[index] = true;
                    }
                    else
                    {
                        unreadTab[index] = false;
                    }

                    if (this.kothInProgress.State == KotHInProgress.States.AskingQuestion ||
                        this.kothInProgress.State == KotHInProgress.States.TallyingAnswers)
                    {
                        answeredQ[index] = true;
                    }
                }
                // The headers are owner-drawn, so invalidating repaints them with the new colours.
                chatTabControl.Invalidate();
            }
        }

        /// <summary>
        /// Draws each tab header. The selected header gets a white background and bold title, and
        /// the others light gray and regular. Drawing the selected tab clears its unread flag.
        /// Title colour priority is red for unread, then blue for answered, otherwise black.
        /// </summary>
        private void chatTabControl_DrawItem(object sender, DrawItemEventArgs e)
        {
            StringFormat sf = new StringFormat();
            Rectangle headerRect = this.chatTabControl.GetTabRect(e.Index);

            if (e.Index == this.chatTabControl.SelectedIndex)
            {
                e.Graphics.FillRectangle(Brushes.White, headerRect);
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.LightGray, headerRect);
            }
                        
            if (e.Index == chatTabControl.SelectedIndex)
            {
                lock (unreadTab)
                {
                    unreadTab[e.Index] = false;
                }
            }

            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            Color c;
            if (unreadTab[e.Index])
            {
                c = Color.Red;
            }
            else if (answeredQ[e.Index])
            {
                c = Color.DodgerBlue;
            }
            else
            {
                c = Color.Black;
            }
            // A new brush is made per draw and disposed, together with the StringFormat, before
            // returning.
            Brush titleBrush = new SolidBrush(c);

            e.Graphics.DrawString(this.chatTabControl.TabPages[e.Index].Text, (e.Index == this.chatTabControl.SelectedIndex) ? boldFont : normalFont, titleBrush, headerRect, sf);
            titleBrush.Dispose();
            sf.Dispose();
        }

        /// <summary>
        /// Clears the answered flag on every tab and repaints the headers; unread flags are left as
        /// they are.
        /// </summary>
        public void questionDone()
        {
            lock (unreadTab)
            {
                for (int i = 0; i < answeredQ.Count; i++)
                {
                    answeredQ[i] = false;
                }
            }
            chatTabControl.Invalidate();
        }

        /// <summary>
        /// Saves the new size under the lobby keys when the first tab is titled "Lobby", else under
        /// the answer-window keys, and writes the settings file on each resize.
        /// </summary>
        private void ChatWindow_ResizeEnd(object sender, EventArgs e)
        {
            bool lobby = (chatTabControl.TabCount > 0 && this.tabTitles[0].Equals("Lobby"));
            if (lobby)
            {
                InitSettings.GetSingle().LobbyW = Size.Width;
                InitSettings.GetSingle().LobbyH = Size.Height;
            }
            else
            {
                InitSettings.GetSingle().AnswerW = Size.Width;
                InitSettings.GetSingle().AnswerH = Size.Height;
            }
            InitSettings.saveToFile();
        }

        /// <summary>
        /// Uses the same mode test as the resize handler; this handler is attached in
        /// ChatWindow_Shown, after setDefaultLocationAndSize, so placing the window at its saved
        /// position does not itself trigger a save.
        /// </summary>
        private void ChatWindow_Move(object sender, EventArgs e)
        {
            bool lobby = (chatTabControl.TabCount > 0 && this.tabTitles[0].Equals("Lobby"));
            if (lobby)
            {
                InitSettings.GetSingle().LobbyX = Location.X;
                InitSettings.GetSingle().LobbyY = Location.Y;
            }
            else
            {
                InitSettings.GetSingle().AnswerX = Location.X;
                InitSettings.GetSingle().AnswerY = Location.Y;
            }
            InitSettings.saveToFile();
        }
        

        /// <summary>
        /// Restores the saved placement first and only then starts tracking moves.
        /// </summary>
        private void ChatWindow_Shown(object sender, EventArgs e)
        {
            setDefaultLocationAndSize();
            this.Move += new EventHandler(ChatWindow_Move);
        }

        /// <summary>
        /// Any column resize saves all three widths at once and writes the settings file.
        /// </summary>
        private void kothListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            InitSettings.GetSingle().QuestionColWidth = this.kothListView.Columns[0].Width;
            InitSettings.GetSingle().TextColWidth = this.kothListView.Columns[1].Width;
            InitSettings.GetSingle().ScoreColWidth = this.kothListView.Columns[2].Width;
            InitSettings.saveToFile();
        }

        private void ChatWindow_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moves focus to the first tab-stop control inside the newly selected page, searching
        /// nested controls and wrapping around.
        /// </summary>
        private void chatTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (chatTabControl.SelectedIndex != -1)
            {
                TabPage selected = chatTabControl.SelectedTab;
                selected.SelectNextControl(selected, true, true, true, true);
            }
        }

        /// <summary>
        /// Forwards the font setting to every chat box; the tab header fonts stay as they were
        /// created in the constructor.
        /// </summary>
        public void fontChanged(InitSettings.FontSetting f)
        {
            foreach (ChatBox cb in chatBoxes)
            {
                cb.fontChanged(f);
            }
        }
    }
}
