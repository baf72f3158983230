namespace KotHBot {
	using System;
	using System.Timers;
	using System.Text;
	using System.Windows.Forms;
	using System.Collections.Generic;
	using KotHBot.RemoteClientServer;
	using KotHBot.LocalRunClientServer;
	using KotHBot.UserControls;

	/// <summary>
	/// This object is used to house all information that is per
	/// KotH occurrance.  It holds things such as participants,
	/// time left, and so forth.  The object is serialised if
	/// interrupted.
	/// </summary>
	[Serializable]
	public class KotHInProgress {
		
		/// <summary>
		/// This is an enumeration of the starting messages that
		/// might be seen when one joins a KotH.
		/// </summary>
		public enum StartingBotMessages {
			None,
			Selfrun,
			Server,
			Client,
			JoinLate
		};
		//None = no starting bot messages appear
		//Selfrun if you're self-running the KotH
		//Server if you ran the KotH in a lobby
		//Client if you joined a lobby
		//JoinLate if you joined a KotH late or disconnected and reconnected

		/// <summary>
		/// The different states the game can be in.
		/// Starting is for memory allocation purposes.
		/// AskingQuestion is when you are receiving
		///   answers from participants.
		/// TallyingAnswers is once a question is finished
		///   but mistakes need to be corrected (this
		///   gives the option of undoing the last question).
		/// BetweenQuestions is when you are either
		///   getting ready to ask a question, or viewing
		///   the results of the last question
		/// Finished is when the KotH is finished
		/// </summary>
		public enum States { Starting, AskingQuestion, TallyingAnswers, BetweenQuestions, Finished };

		/// <summary>
		/// This struct is used in sorting the participants.
		/// </summary>
		public struct QuestionResults {
			public string name;
			public int pts;
			public int tie;

			public QuestionResults(string n, int p, int t) {
				name = n; pts = p; tie = t;
			}

			/// <summary>
			/// Orders by points descending, then tie descending, then name ascending. For example,
			/// (B,5) comes before (A,3), and (A,3) comes before (C,3).
			/// </summary>
			public static int Compare(QuestionResults q1, QuestionResults q2) {
				if(q1.pts == q2.pts) {
					if(q1.tie == q2.tie) {
						return -q2.name.CompareTo(q1.name);
					}
					return (q2.tie - q1.tie);
				}
				return (q2.pts - q1.pts);
			}
		}

		private KotH				koth;
		private States				state;
		private int					currentQuestionIndex;
		// These properties are for ::SAVING::
		private List<int>			questionsAsked;
		
		// These are meta-properties
		private Person				host;
		private List<Person>		participants;
		private bool				isSelfRun;

		// These are local-only objects
		[NonSerialized]private ChatBox					chatbox;
		[NonSerialized]private ChatBox					timeDisplayBox;
		[NonSerialized]private Label					timeLabel;
		[NonSerialized]private System.Timers.Timer		timerFix;
		[NonSerialized]private MainWindow				mainWindow;
		[NonSerialized]private List<QuestionResultsWithName>	pendingChanges;
		[NonSerialized]private List<QuestionResultsWithName>	pendingNewMarks;
		[NonSerialized]private List<Person>				timeStillGoing;
		[NonSerialized]private List<Person>				disconnectedClients;

		private int					millisecondsLeft;
		private object				timerLock;
		private object				timeStillGoingLock;

		/// <summary>
		/// When a new KotH is made, this sets up the basic
		/// framework for running it.  The people with there
		/// own objects are added later.
		/// </summary>
		/// <param name="k">The KotH chosen.</param>
		/// <param name="chat">The ChatBox for private host messages.</param>
		/// <param name="thehost">The host Person that is running this KotH.</param>
		public KotHInProgress(KotH k, ChatBox chat, Person thehost, MainWindow mw) {
			koth = k;
			state = States.BetweenQuestions;
			questionsAsked = new List<int>();
			participants = new List<Person>();
			currentQuestionIndex = -1;
			chatbox = chat;
			timeDisplayBox = chat;
			this.Host = thehost;
			millisecondsLeft = 0;
			timerLock = new object();
			timeStillGoingLock = new object();
			mainWindow = mw;
			isSelfRun = true;
			initNonSerialized();
			timerFix = new System.Timers.Timer();
			this.timerFix.Enabled = false;
			this.timerFix.Interval = 500;
			this.timerFix.Elapsed += new System.Timers.ElapsedEventHandler(this.timerFixFired);
		}

		public void initNonSerialized() {
			timeStillGoing = new List<Person>();
			disconnectedClients = new List<Person>();
			pendingChanges = new List<QuestionResultsWithName>();
			pendingNewMarks = new List<QuestionResultsWithName>();
		}

		/// <summary>
		/// The finalizer stops the timer and unhooks it, so no more ticks are posted to the window.
		/// </summary>
		~KotHInProgress() {
			forceEnd();
		}

		/// <summary>
		/// Forces the KotH to end by stopping the timer.
		/// </summary>
		public void forceEnd() {
			if(this.timerFix != null) {
				this.timerFix.Enabled = false;
				this.timerFix.Elapsed -= new System.Timers.ElapsedEventHandler(this.timerFixFired);
			}
		}

		/// <summary>
		/// Returns the host status as defined by the MainWindow.
		/// </summary>
		public MainWindow.HostStatus HostStatus { 
			get {
				if(RemoteSetting.RemoteServer) return MainWindow.HostStatus.Client;
				else return mainWindow.Host;
			}
		}

		/// <summary>
		/// Gets the current state of the game.
		/// </summary>
		public States State {
			get { return state; }
		}

		/// <summary>
		/// Gets or sets the KotH object.
		/// If set after the KotHInProgress has been deserialized,
		/// across the board people in answered lists will be
		/// shifted properly for other changes that may have
		/// been done to the KotH.
		/// </summary>
		public KotH Koth {
			get { return koth; }
			set {
				koth = value;
				foreach(Person p in participants) p.KothResults.finishDeserialization(koth);
			}
		}

		/// <summary>
		/// Gets or sets the current question index.
		/// The current question index represents an
		/// actual question index, instead of i.e. the
		/// fifth question asked in this particular
		/// KotH run.
		/// </summary>
		public int CurrentQuestionIndex {
			get { return currentQuestionIndex; }
			set { currentQuestionIndex = value; }
		}

		public int getDirectIndex(int questionIndex) {
			return questionsAsked.IndexOf(questionIndex);
		}

		/// <summary>
		/// Gets the list of questions asked.
		/// </summary>
		public List<int> QuestionsAsked {
			get { return questionsAsked; }
		}
		
		/// <summary>
		/// Gets the list of participants.
		/// </summary>
		public List<Person> Participants {
			get { return participants; }
		}

		/// <summary>
		/// Sets the TimeStillGoing property, if the timer goes off.
		/// </summary>
		public List<Person> TimeStillGoing {
			set {
				lock(timeStillGoingLock) {
					timeStillGoing.Clear();
					foreach(Person p in value) timeStillGoing.Add(p);
					int index=-1;
					// The host is never waited on as a running client. Only the first entry with
					// the host's name is dropped.
					for(int i=0; i<timeStillGoing.Count && index==-1; i++) if(timeStillGoing[i].Name.Equals(this.host.Name)) index=i;
					if(index!=-1) timeStillGoing.RemoveAt(index);
				}
			}
		}

		public bool isTimeStillGoingOrDisconnected(Person p) {
			lock(this.timeStillGoingLock) {
				return (timeStillGoing.Contains(p) || disconnectedClients.Contains(p));
			}
		}

		public bool isTimeStillGoing(Person p) {
			lock(this.timeStillGoingLock) {
				return (timeStillGoing.Contains(p));
			}
		}

		/// <summary>
		/// Sets the Label that the time gets displayed on.
		/// </summary>
		public Label TimeLabel {
			set {
				timeLabel = value;
				timeLabel.Text = "--:--.-";
			}
		}

		/// <summary>
		/// The host of the current KotH.
		/// </summary>
		public Person Host {
			get {
				return host;
			}
			set {
				host = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the self-run setting is on.
		/// </summary>
		public bool IsSelfRun {
			get { return isSelfRun; }
			set { isSelfRun = value; }
		}

		/// <summary>
		/// Gets the ChatBox for private host messages.
		/// </summary>
		public ChatBox Chatbox {
			get {
				return chatbox;
			}
		}

		/// <summary>
		/// Gets the ChatBox for timer and statistically-significant
		/// host messages.
		/// </summary>
		public ChatBox TimeDisplayBox {
			get {
				return timeDisplayBox;
			}
			set {
				this.timeDisplayBox = value;
			}
		}

		/// <summary>
		/// Gets the amount of milliseconds left until this
		/// question has timed out.
		/// </summary>
		public int MillisecondsLeft {
			get { return millisecondsLeft; }
			set { millisecondsLeft = value; }
		}

		/// <summary>
		/// Gets the pending changes being requested.
		/// </summary>
		public List<QuestionResultsWithName> PendingChanges {
			get { return pendingChanges; }
		}

		/// <summary>
		/// Gets the pending new doublemarks.
		/// </summary>
		public List<QuestionResultsWithName> PendingNewMarks {
			get { return pendingNewMarks; }
		}

		/// <summary>
		/// Gets the person involved with this particular name.
		/// </summary>
		/// <param name="s">The name for the person you are looking for.</param>
		/// <returns>Returns the person in this KotHInProgress, or null if they are not here.</returns>
		public Person this[String s] {
			get {
				foreach(Person p in participants) {
					if(p.Name.Equals(s)) return p;
				}
				return null;
			}
		}

		/// <summary>
		/// Finishes deserialization.  This also sets the ChatBox,
		/// which is now used as a private host ChatBox and as
		/// a server-side ChatBox and as a client-side ChatBox.
		/// </summary>
		/// <param name="chat">The ChatBox to use with private host messages.</param>
		/// <param name="time">The Label that the time gets displayed on.</param>
		public void finishDeserialization(ChatBox chat, Label time, MainWindow mw, bool needDecrypt) {
			// The timer and the UI references are not serialized, so they are rebuilt here before
			// any question resumes.
			timerFix = new System.Timers.Timer();
			this.timerFix.Enabled = false;
			this.timerFix.Interval = 500;
			this.timerFix.Elapsed += new System.Timers.ElapsedEventHandler(this.timerFixFired);
			// Decryption has to happen before the results below are re-bound to the KotH.
			if(needDecrypt) koth.decrypt();
			chatbox = chat;
			timeDisplayBox = chat;
			mainWindow = mw;
			timeLabel = time;
			foreach(Person p in participants) p.KothResults.finishDeserialization(koth);
		}

		/// <summary>
		/// Adds the Person object to the collection of participants
		/// being kept with this KotH.  They should be set to this
		/// KotH's id (KothResults).
		/// </summary>
		/// <param name="p">The Person to add.</param>
		public void addPerson(Person p) {
			participants.Add(p);
			p.KothResults = new KotHResults(koth);
			for(int i=0; i<questionsAsked.Count; i++) {
				// Every earlier question gets a result row, but the question still open or being
				// tallied is skipped on a self-run or plain client. On a server, or when run as
				// the remote server, it is added too, so the row count matches QuestionsAsked.
				if(i!=questionsAsked.Count-1 || HostStatus==MainWindow.HostStatus.Server || RemoteSetting.RemoteServer || (state!=States.TallyingAnswers && state!=States.AskingQuestion))
					p.KothResults.addQuestionResult(questionsAsked[i]);
			}
			if(HostStatus==MainWindow.HostStatus.Server && state==States.TallyingAnswers) {
				// On a server, a joiner arriving during tallying gets a pending new mark for the
				// current question. It reads the last row, which the loop above has just added
				// because the host is a server.
				QuestionResultsWithName qrn = new QuestionResultsWithName(p.Name, currentQuestionIndex, p.KothResults.QuestionResults[questionsAsked.Count-1]);
				qrn.totalChange = qrn.qr.TotalScore;
				pendingNewMarks.Add(qrn);
				// the next line forces :: a sort ::
				pendingNewMarks.Sort(new Comparison<QuestionResultsWithName>(QuestionResultsWithName.Compare));
				mainWindow.updatePendingChanges();
			}
		}

		public void addPersonToTimeStillGoing(Person p) {
			lock(this.timeStillGoingLock) {
				if(HostStatus==MainWindow.HostStatus.Server && this.state==States.AskingQuestion && this.millisecondsLeft>0) {
					this.timeStillGoing.Add(p);
					this.disconnectedClients.Remove(p);
				}
			}
		}

		/// <summary>
		/// Removes this particular Person from the list of participants.
		/// Only works on people who have joined late or disconnected,
		/// i.e. those who did not answer any questions.
		/// </summary>
		/// <param name="p">The Person to remove.</param>
		public void removePerson(Person p) {
			p.KothResults = null;
			participants.Remove(p);
			lock(this.timeStillGoingLock) {
				timeStillGoing.Remove(p);
				this.disconnectedClients.Remove(p);
			}
		}

		/// <summary>
		/// Does the countdown timer in the clock display.
		/// </summary>
		public void doTimer() {
			// Each tick takes one interval (500 ms) off the clock. For example, a 30 s question
			// takes 60 ticks to reach zero.
			millisecondsLeft -= (int)timerFix.Interval;
			if(millisecondsLeft <= 0) { timeIsFinished(); return; }

			try {
				this.timeLabel.Text = Util.formatTimeMilliseconds(this.millisecondsLeft);
				// This equality check is only hit if millisecondsLeft moves in 500 ms steps from a
				// multiple of 500. For example, 30000 goes to 29500, and so on, until it reaches
				// 10000.
				if(this.millisecondsLeft == 10000 && InitSettings.GetSingle().Beep10) {
					if(MainWindow.beepLow != null) MainWindow.beepLow.Play();
				}
				// Beeps on each whole second from 5 down to 1. Exactly 0 never reaches here
				// because the countdown returns first. The test relies on the 500 ms interval, so
				// the total only lands on multiples of 1000 when the starting time is a multiple
				// of 500.
				if((this.millisecondsLeft % 1000) == 0 && (this.millisecondsLeft/1000) <= 5 && InitSettings.GetSingle().Beep5) {
					if(MainWindow.beepHigh != null) MainWindow.beepHigh.Play();
				}
			}
			catch {
			}
		}

		/// <summary>
		/// This method gets fired when the timer hits zero.
		/// </summary>
		private void timeIsFinished() {
			this.timerFix.Enabled = false;
			this.millisecondsLeft = 0;
			this.timeLabel.Text = "--:--.-";
			// The question may already have been cancelled or finished by hand. In that case only
			// the clock is reset and no scoring runs.
			if(this.state == States.BetweenQuestions)
				return;
			if(HostStatus == MainWindow.HostStatus.Selfrun) {
				foreach(Person p in participants)
					p.KothResults.finishUpQuestion(currentQuestionIndex);
			}
			// A server does not close the question when its own clock runs out. It waits until
			// every client in timeStillGoing has reported, and passing null only checks whether
			// that list is already empty.
			if(this.HostStatus != MainWindow.HostStatus.Server) {
				this.finishAskingQuestion();
			}
			else this.timeFinishedOnClient(null);
			if(isSelfRun) showResultsForLastQuestion();
		}

		public void endTimer() {
			lock(timerLock) {
				timeIsFinished();
			}
		}

		/// <summary>
		/// This is the main countdown timer.
		/// </summary>
		public delegate void TimerDelegate();
		public void timerFixFired(Object source, ElapsedEventArgs e) {
			lock(timerLock) {
				// The timer fires on a thread-pool thread, so the countdown is marshalled onto the
				// UI thread before it touches the Label and the chat.
				this.mainWindow.BeginInvoke(new TimerDelegate(this.doTimer), new Object[] {});
			}
		}

		/// <summary>
		/// Adds the given number of milliseconds (negative for subtracting)
		/// to the KotH timer.
		/// </summary>
		/// <param name="ms">Number of milliseconds to add.</param>
		public void addTimeToTimer(int ms) {
			if(this.state == States.AskingQuestion) {
				lock(timerLock) {
					if(this.millisecondsLeft > 0) {
						this.millisecondsLeft += ms;
						this.timeLabel.Text = Util.formatTimeMilliseconds(this.millisecondsLeft);
					}
					ChatMessage cm = new ChatMessage(MainWindow.PROGRAM_NAME, ""+(Math.Abs(ms)/1000)+" second"+((Math.Abs(ms)/1000==1) ? " has" : "s have")+" been "+((ms<0) ? "subtracted from" : "added to")+" the clock!");
					cm.Special = ChatMessage.EnumSpecialMessages.BotMessage;
					this.chatbox.addMessageToChat(cm);
				}
			}
		}

		/// <summary>
		/// Determines whether the given person is allowed to answer
		/// this particular question.  Timing, mostly.
		/// </summary>
		/// <param name="p">The person in question.</param>
		/// <returns>True if that person is allowed to answer.</returns>
		public bool isAnswerAllowed(Person p) {
			return (this.state!=States.AskingQuestion || p.KothResults.isAnswerAllowed(currentQuestionIndex));
		}

		/// <summary>
		/// When a new chat message comes in and is not shorthand,
		/// this method processes it.  Determines whether the
		/// message is the person's answer, and marks it correctly.
		/// </summary>
		/// <param name="msg">The new chat message to process.</param>
		public void processChatMessage(ChatMessage msg) {
			if(this.State==States.BetweenQuestions && msg.Text.ToLower().Equals("next") && this.isSelfRun && mainWindow.AskQuestionsComboBox.SelectedIndex!=-1 && !koth.Questions[mainWindow.AskQuestionsComboBox.SelectedIndex].Properties.BeenAsked) {
				askQuestion(); return;
			}
			if(this.State==States.AskingQuestion) {
				Person p = null;
				for(int i=0; i<participants.Count && p==null; i++) if(participants[i].Name.Equals(msg.Sender)) p = participants[i];
				// In self-run mode, one fully correct answer ends the question at once instead of
				// waiting for the clock.
				if(p!=null && p.KothResults.processAnswer(currentQuestionIndex, msg.Text, this.isSelfRun) && this.IsSelfRun) {
					p.KothResults.finishUpQuestion(currentQuestionIndex);
					this.finishAskingQuestion();
					this.showResultsForLastQuestion();
				}
			}
		}

		public void processChatMessageRemoteServer(ChatMessage msg, Person p) {
			if(this.State==States.AskingQuestion && p!=null) {
				p.KothResults.processAnswer(currentQuestionIndex, msg.Text, false);
			}
		}

		/// <summary>
		/// A method to show the starting messages in the given chat window.
		/// </summary>
		public void showStartingMessages(StartingBotMessages showBotMsg) {
			if(showBotMsg != StartingBotMessages.None) {
				ChatMessage cm = new ChatMessage(MainWindow.PROGRAM_NAME, "");
				cm.Special = ChatMessage.EnumSpecialMessages.BotMessage;
				if(showBotMsg == StartingBotMessages.Selfrun)
					cm.Text = "You have chosen to run " + koth.MadeBy + "'s KotH entitled \"" + koth.Title + "\". Answer questions in this window; for questions with multiple answers, hit Enter between each answer. When you are ready to proceed to the next question, type \"next\" or click the \"Ask Question\" button on the right toolbar. While a question is being asked, start a message with // to bypass marking and keep notes for yourself.";
				else if(showBotMsg == StartingBotMessages.Server)
					cm.Text = "You have chosen to run " + koth.MadeBy + "'s KotH entitled \"" + koth.Title + "\" to the lobby. Administer questions via the right toolbar. Change marks for a participant by clicking on their answer window and selecting the question from the box at the bottom.";
				else if(showBotMsg == StartingBotMessages.Client)
					cm.Text = "The host has chosen to run " + koth.MadeBy + "'s KotH entitled \"" + koth.Title + "\". Answer questions in the private chat window with the host. Good luck!";
				else if(showBotMsg == StartingBotMessages.JoinLate)
					cm.Text = "You have joined late or reconnected to " + koth.MadeBy + "'s KotH entitled \"" + koth.Title + "\". Don't worry, we'll get you right into the action!";
				this.chatbox.addMessageToChat(cm);
				cm.Text = "This KotH " + (showBotMsg == StartingBotMessages.Selfrun ? "" : "currently ") + "has " + koth.Questions.Count +" question"+(koth.Questions.Count==1 ? "" : "s")+".";
				this.chatbox.addMessageToChat(cm);
				if(showBotMsg == StartingBotMessages.Client || showBotMsg == StartingBotMessages.JoinLate) {
					cm.Text = "Answer questions in this window; for questions with multiple answers, hit Enter between each answer. While a question is being asked, start a message with // to bypass marking and keep notes for yourself, or talk to the host off the record. All messages that appear in orange are not processed by the system.";
					this.timeDisplayBox.addMessageToChat(cm);
				}
			}
			ChatMessage cm2 = new ChatMessage(host.Name, koth.Intro);
			cm2.Special = ChatMessage.EnumSpecialMessages.HostMessage;
			this.chatbox.addMessageToChat(cm2);
		}

		/// <summary>
		/// Asks the next question.
		/// </summary>
		public void askQuestion() {
			if(this.HostStatus != MainWindow.HostStatus.Client) this.CurrentQuestionIndex = mainWindow.AskQuestionsComboBox.SelectedIndex;
			this.askQuestion(this.currentQuestionIndex, koth.Questions[this.currentQuestionIndex].Properties.Time*1000);
		}
		public void askQuestion(int index, int timeAllowed) {
			if(state == States.TallyingAnswers) {
				ChatMessage cm1 = new ChatMessage(MainWindow.PROGRAM_NAME, "You must complete tallying from the last question before you can ask a new question!");
				cm1.Special = ChatMessage.EnumSpecialMessages.BotMessage;
				this.chatbox.addMessageToChat(cm1);
				return;
			}
			ChatMessage cm = new ChatMessage(host.Name, "");
			cm.Special = ChatMessage.EnumSpecialMessages.GivingQuestion;
			this.CurrentQuestionIndex = index;
			cm.QuestionIndex = this.CurrentQuestionIndex;
			cm.Koth = koth;
			this.chatbox.addMessageToChat(cm);
			koth.Questions[currentQuestionIndex].Properties.BeenAsked = true;
			// When a question is re-asked because a client reconnected, it is not added a second
			// time.
			if(state != States.AskingQuestion && !questionsAsked.Contains(currentQuestionIndex)) questionsAsked.Add(currentQuestionIndex);
			if(this.HostStatus != MainWindow.HostStatus.Client) foreach(Person p in participants) p.KothResults.addQuestionResult(currentQuestionIndex);
			mainWindow.updateInterface_QuestionStarted(currentQuestionIndex);
			if(this.HostStatus == MainWindow.HostStatus.Server) mainWindow.AnswerWindows.redrawGroupBox();
			
			this.millisecondsLeft = timeAllowed;
			timeLabel.Text = Util.formatTimeMilliseconds(millisecondsLeft);
			this.timerFix.Enabled = true;
			this.state = States.AskingQuestion;
		}
		public void askQuestionRemoteServer(int index, int timeAllowed) {
			if(state == States.TallyingAnswers) return;
			this.CurrentQuestionIndex = index;
			koth.Questions[currentQuestionIndex].Properties.BeenAsked = true;
			foreach(Person p in participants) p.KothResults.addQuestionResult(currentQuestionIndex);
			if(state != States.AskingQuestion && !questionsAsked.Contains(currentQuestionIndex)) questionsAsked.Add(currentQuestionIndex);
			this.state = States.AskingQuestion;
		}

		/// <summary>
		/// When a client reconnects to the host after disconnecting unexpectedly,
		/// information must be sent to the client.  This is how that happens.
		/// </summary>
		public void processClientArrival() {
			this.showStartingMessages((QuestionsAsked.Count>0 || state!=States.BetweenQuestions) ? StartingBotMessages.JoinLate : StartingBotMessages.Client);
			if(this.state == States.AskingQuestion || this.state == States.TallyingAnswers) {
				// Results for the open or tallied question are discarded so that askQuestion below,
				// or the host's MarksForLastQuestion, can add them again. Without this, each
				// participant would get a duplicate row. Tallied points are already in the score.
				foreach(Person p in this.participants) {
					if(this.state == States.TallyingAnswers) p.KothResults.CurrentScore -= p.KothResults.getQuestionScore(p.KothResults.QuestionResults.Count-1);
					p.KothResults.removeLastQuestionResult();
				}
				if(this.millisecondsLeft > 0) {
					this.askQuestion(this.CurrentQuestionIndex, this.millisecondsLeft);
					return;
				}
				// If the time had already expired, or the host is tallying, the question is not
				// reopened. The state goes straight to tallying.
				this.state = States.TallyingAnswers;
			}
		}

		public void timeFinishedOnClient(Person p) {
			lock(this.timeStillGoingLock) {
				// Only a client that is still counted as running is finished, so a duplicate "time
				// finished" report from the same client is ignored.
				if(p!=null && this.timeStillGoing.Contains(p)) {
					this.timeStillGoing.Remove(p);
					p.KothResults.finishUpQuestion(currentQuestionIndex);
				}
				// The question closes once the last running client reports. Disconnected clients
				// are scored at that point with whatever they had answered.
				if(this.timeStillGoing.Count==0) {
					foreach(Person q in disconnectedClients)
						q.KothResults.finishUpQuestion(currentQuestionIndex);
					disconnectedClients.Clear();
					this.finishAskingQuestion();
				}
			}
		}

		public void clientDisconnected(Person p) {
			if(this.state==States.AskingQuestion) {
				lock(this.timeStillGoingLock) {
					this.timeStillGoing.Remove(p);
					disconnectedClients.Add(p);
				}
				// If the server's clock has already hit zero, this disconnect may have been the
				// last one being waited on, so the empty-list check is run again.
				if(this.millisecondsLeft == 0) {
					this.timeFinishedOnClient(null);
				}
			}
		}

		/// <summary>
		/// If either the question is canceled, or time runs out.
		/// </summary>
		public void finishAskingQuestion() {
			// Guards against closing twice, for example when the timer and a winning answer or a
			// cancel both arrive.
			if(state!=States.AskingQuestion) return;
			if(HostStatus != MainWindow.HostStatus.Server) {
				ChatMessage timeMessage = new ChatMessage(host.Name, "TIME!");
				timeMessage.Special = ChatMessage.EnumSpecialMessages.HostMessage;
				this.timeDisplayBox.addMessageToChat(timeMessage);
			}
			lock(this.timerLock) {
				this.timerFix.Enabled = false;
				this.millisecondsLeft = 0;
				this.timeLabel.Text = "--:--.-";
			}
			// Tallying starts before the host's pending marks and buttons are refreshed below.
			state = States.TallyingAnswers;
			if(HostStatus==MainWindow.HostStatus.Server) {
				foreach(Person p in this.participants) {
					// The newest result row, at index QuestionsAsked.Count-1, belongs to the
					// question just closed. This relies on each participant's rows lining up with
					// questionsAsked.
					QuestionResultsWithName qrn = new QuestionResultsWithName(p.Name, this.currentQuestionIndex,  p.KothResults.QuestionResults[questionsAsked.Count-1]);
					qrn.totalChange = qrn.qr.TotalScore;
					this.pendingNewMarks.Add(qrn);
				}
				this.pendingNewMarks.Sort(new Comparison<QuestionResultsWithName>(QuestionResultsWithName.Compare));
				mainWindow.updatePendingChanges();
			}
			if(HostStatus == MainWindow.HostStatus.Server) {
				Message m = new Message(Message.Types.FinishedAskingQuestion, currentQuestionIndex);
				mainWindow.sendMessageToRemoteServer(m);
				ChatMessage cm = new ChatMessage(host.Name, "TIME is up for everyone!", true);
				cm.Special = ChatMessage.EnumSpecialMessages.HostMessage;
				cm.IsLobbyMessage = true;
				mainWindow.sendMessageToEveryone(cm);
				this.chatbox.addMessageToChat(cm);
				this.mainWindow.AnswerWindows.redrawGroupBox(true);
			}
			else if(!this.IsSelfRun) {
				mainWindow.sendFinishedQuestionMessageToServer(currentQuestionIndex);
			}
		}
		public void finishAskingQuestionRemoteServer() {
			foreach(Person p in participants) p.KothResults.removeLastQuestionResult();
			state = States.TallyingAnswers;
		}

		/// <summary>
		/// Shows the last question's setbacks and advancements.
		/// </summary>
		public void showResultsForLastQuestion() {
			if(state != States.TallyingAnswers) return;
			List<string> answers = new List<string>();
			List<bool> required = new List<bool>();
			// The state is switched before anything is drawn, so a second call does nothing.
			state = States.BetweenQuestions;
			mainWindow.updateInterface_QuestionAsked(currentQuestionIndex);
			for(int i=0; i<koth.Questions[currentQuestionIndex].Answers.Count; i++) {
				answers.Add(koth.Questions[currentQuestionIndex].Answers[i].PrimaryAnswer);
				required.Add(koth.Questions[currentQuestionIndex].Answers[i].RequiredAnswer);
			}
			ChatMessage cm = new ChatMessage(MainWindow.PROGRAM_NAME, "");
			cm.Special = ChatMessage.EnumSpecialMessages.GivingAnswers;
			cm.Answers = answers;
			cm.Required = required;
			this.chatbox.addMessageToChat(cm);

			printResultsToChat();

			// Self-run ends once every question has been asked. Questions that were cancelled were
			// removed from questionsAsked, so they are not counted.
			if(this.isSelfRun && questionsAsked.Count == koth.Questions.Count) {
				cm = new ChatMessage(MainWindow.PROGRAM_NAME, "You have completed this KotH! Thanks for playing!");
				cm.Special = ChatMessage.EnumSpecialMessages.BotMessage;
				this.chatbox.addMessageToChat(cm);
				this.state = States.Finished;
			}
		}
		public void showResultsRemoteServer() {
			state = States.BetweenQuestions;
		}

		/// <summary>
		/// Prints the last question's marks to the given chat box.
		/// </summary>
		private void printResultsToChat() {
			if(participants.Count == 0) return;
			List<QuestionResults> results = new List<QuestionResults>();
			for(int i=0; i<participants.Count; i++) {
				results.Add(new QuestionResults(participants[i].Name, participants[i].KothResults.getQuestionScore(questionsAsked.Count-1), 0));
			}
			results.Sort(new Comparison<QuestionResults>(QuestionResults.Compare));
			// The list is non-empty because of the early return above. Participants with equal
			// points are grouped onto one line, for example "+2 points to A, C".
			StringBuilder curString = new StringBuilder(Util.getSignedString(results[0].pts) + " points to " + results[0].name);
			ChatMessage msg;
			int currentPts = results[0].pts;
			for(int i=1; i<results.Count; i++) {
				if(results[i].pts != currentPts) {
					msg = new ChatMessage(MainWindow.PROGRAM_NAME, curString.ToString());
					msg.Special = ChatMessage.EnumSpecialMessages.BotMessage;
					this.chatbox.addMessageToChat(msg);
					currentPts = results[i].pts;
					curString = new StringBuilder(Util.getSignedString(results[i].pts) + " points to " + results[i].name);
				}
				else {
					curString.Append(", ").Append(results[i].name);
				}
			}
			msg = new ChatMessage(MainWindow.PROGRAM_NAME, curString.ToString());
			msg.Special = ChatMessage.EnumSpecialMessages.BotMessage;
			this.chatbox.addMessageToChat(msg);
		}

		/// <summary>
		/// Cancels a question.
		/// </summary>
		public void cancelQuestion(int index) {
			if(this.state == States.AskingQuestion || this.state == States.TallyingAnswers) {
				ChatMessage cm = new ChatMessage(MainWindow.PROGRAM_NAME, this.Host.Name + " has canceled the question currently being asked!");
				cm.Special = ChatMessage.EnumSpecialMessages.BotMessage; this.chatbox.addMessageToChat(cm);
				lock(this.timerLock) {
					this.timerFix.Enabled = false;
					this.millisecondsLeft = 0;
					this.timeLabel.Text = "--:--.-";
				}
				if(this.HostStatus != MainWindow.HostStatus.Client) {
					pendingNewMarks.Clear();
					this.mainWindow.updatePendingChanges();
					koth.Questions[index].Properties.BeenAsked = false;
					foreach(Person p in this.participants) {
						// While tallying, the last row has already been added to CurrentScore, so
						// it is taken back out first. While asking, nothing had been added yet.
						if(state == States.TallyingAnswers) p.KothResults.CurrentScore -= p.KothResults.QuestionResults[p.KothResults.QuestionResults.Count-1].TotalScore;
						p.KothResults.QuestionResults.RemoveAt(p.KothResults.QuestionResults.Count-1);
					}
				}
				foreach(Person p in this.participants) {
					p.KothResults.QuestionsAsked.Remove(index);
				}
				questionsAsked.Remove(index);
			}
			else {
				ChatMessage cm = new ChatMessage(MainWindow.PROGRAM_NAME, this.Host.Name + " has canceled " + koth.Questions[index].Properties.QuestionNumberString + ". All marks for that question will be removed.");
				cm.Special = ChatMessage.EnumSpecialMessages.BotMessage; this.chatbox.addMessageToChat(cm);
				koth.Questions[index].Properties.BeenAsked = false;
				// An earlier question is found by its position in questionsAsked. This must run
				// before questionsAsked.Remove, or the position is lost.
				int directi = getDirectIndex(index);
				foreach(Person p in participants) {
					p.KothResults.CurrentScore -= p.KothResults.QuestionResults[directi].TotalScore;
					p.KothResults.QuestionResults.RemoveAt(directi);
					p.KothResults.QuestionsAsked.Remove(index);
				}
				questionsAsked.Remove(index);
				if(this.HostStatus == MainWindow.HostStatus.Server) {
					foreach(Person p in this.participants) {
						this.removePendingChange(index, p.Name);
					}
				}
			}
			state = States.BetweenQuestions;
			mainWindow.redrawAllResultsDisplays();
		}
		public void cancelQuestionRemoteServer(int index) {
			if(this.state == States.AskingQuestion || this.state == States.TallyingAnswers) {
				foreach(Person p in this.participants) {
					p.KothResults.QuestionsAsked.Remove(index);
					p.KothResults.QuestionResults.RemoveAt(p.KothResults.QuestionResults.Count-1);
				}
				questionsAsked.Remove(index);
				koth.Questions[index].Properties.BeenAsked = false;
			}
			else {
				koth.Questions[index].Properties.BeenAsked = false;
				int directi = getDirectIndex(index);
				foreach(Person p in participants) {
					p.KothResults.CurrentScore -= p.KothResults.QuestionResults[directi].TotalScore;
					p.KothResults.QuestionResults.RemoveAt(directi);
					p.KothResults.QuestionsAsked.Remove(index);
				}
				questionsAsked.Remove(index);
			}
			state = States.BetweenQuestions;
		}

		public QuestionResultsWithName getPendingChange(int quesnum, string name) {
			foreach(QuestionResultsWithName qrn in pendingChanges) {
				if(qrn.name.Equals(name) && qrn.quesnum==quesnum) {
					return qrn;
				}
			}
			return null;
		}

		public void savePendingChange(int quesnum, string name, int answerIndex, int newAnswer) {
			QuestionResultsWithName temp = getPendingChange(quesnum, name);
			Person p = Util.getPersonFromList(participants, name);
			if(temp != null) {
				// The adjustment accumulates the difference from the score already pending. For
				// example, if the old score is 2, the pending score is 5 and the new one is 3,
				// totalChange goes from +3 to +1.
				temp.totalChange += newAnswer - temp.qr.Scores[answerIndex];
				temp.qr.Scores[answerIndex] = newAnswer;
				// A pending edit that brings the scores back to the saved marks is dropped.
				if(temp.qr.areScoresEqual(p.KothResults.QuestionResults[getDirectIndex(quesnum)])) {
					pendingChanges.Remove(temp);
				}
			}
			else {
				KotHBot.QuestionResults qr = p.KothResults.QuestionResults[getDirectIndex(quesnum)];
				temp = new QuestionResultsWithName(name, quesnum, qr);
				if(temp.qr.Scores[answerIndex] != newAnswer) {
					temp.qr.Scores[answerIndex] = newAnswer;
					temp.totalChange += newAnswer - qr.Scores[answerIndex];
					pendingChanges.Add(temp);
				}
			}
			// the next line forces :: a sort ::
			pendingChanges.Sort(new Comparison<QuestionResultsWithName>(QuestionResultsWithName.Compare));
			mainWindow.updatePendingChanges();
		}

		public void removePendingChange(int quesnum, string name) {
			removePendingChange(getPendingChange(quesnum, name));
		}

		public void removePendingChange(QuestionResultsWithName qrn) {
			if(qrn != null) pendingChanges.Remove(qrn);
			mainWindow.updatePendingChanges();
		}

		public void commitPendingChanges() {
			this.commitPendingChanges(pendingChanges);
		}
		public void commitPendingChanges(List<QuestionResultsWithName> changes) {
			int curIndex=-1, curQuesIndex=-1;
			Person p;
			foreach(QuestionResultsWithName qrn in changes) {
				p = Util.getPersonFromList(participants, qrn.name);
				// The row position is looked up again only when the question changes. This relies
				// on changes being sorted so that entries for the same question are next to each
				// other, and on all participants sharing the same row order.
				if(curQuesIndex != qrn.quesnum && p!=null) {
					for(int i=0; i<p.KothResults.QuestionsAsked.Count && curQuesIndex != qrn.quesnum; i++) {
						if(p.KothResults.QuestionsAsked[i] == qrn.quesnum) {
							curIndex = i;
							curQuesIndex = qrn.quesnum;
						}
					}
				}
				qrn.qr.TotalScore += qrn.totalChange;
				p.KothResults.QuestionResults[curIndex] = qrn.qr;
				p.KothResults.CurrentScore += qrn.totalChange;
			}
			if(changes.Count>0 && !RemoteSetting.RemoteServer) {
				ChatMessage cm = new ChatMessage(MainWindow.PROGRAM_NAME, this.Host.Name + " has adjusted some scores!");
				cm.Special = ChatMessage.EnumSpecialMessages.BotMessage; this.chatbox.addMessageToChat(cm);
				// Changes for the same question are grouped into one chat line. This depends on
				// the sort done when they were saved.
				string curString = koth.Questions[changes[0].quesnum].Properties.QuestionNumberString + " changes: "+Util.getSignedString(changes[0].totalChange)+" for "+changes[0].name;
				for(int i=1; i<changes.Count; i++) {
					if(changes[i].quesnum != changes[i-1].quesnum) {
						cm = new ChatMessage(MainWindow.PROGRAM_NAME, curString);
						cm.Special = ChatMessage.EnumSpecialMessages.BotMessage;
						this.chatbox.addMessageToChat(cm);
						curString = koth.Questions[changes[i].quesnum].Properties.QuestionNumberString + " changes: "+Util.getSignedString(changes[i].totalChange)+" for "+changes[i].name;
					}
					else {
						curString += ", "+Util.getSignedString(changes[i].totalChange)+" for "+changes[i].name;
					}
				}
				cm = new ChatMessage(MainWindow.PROGRAM_NAME, curString);
				cm.Special = ChatMessage.EnumSpecialMessages.BotMessage;
				this.chatbox.addMessageToChat(cm);
				if(HostStatus == MainWindow.HostStatus.Server) {
					pendingChanges.Clear();
					mainWindow.updatePendingChanges();
				}
				this.mainWindow.redrawAllResultsDisplays();
			}
		}

		public QuestionResultsWithName getPendingNewMark(string name) {
			foreach(QuestionResultsWithName qrn in pendingNewMarks) {
				if(qrn.name.Equals(name) && qrn.quesnum==currentQuestionIndex) {
					return qrn;
				}
			}
			return null;
		}

		public void savePendingNewMark(string name, int answerIndex, int newAnswer) {
			QuestionResultsWithName temp = getPendingNewMark(name);
			if(temp != null) {
				temp.totalChange += newAnswer - temp.qr.Scores[answerIndex];
				temp.qr.Scores[answerIndex] = newAnswer;
			}
			// the next line forces :: a sort ::
			pendingNewMarks.Sort(new Comparison<QuestionResultsWithName>(QuestionResultsWithName.Compare));
		}
	}
}
