/*
 * Resends one message every 3 seconds until it is acknowledged. On a server it keeps a list of
 * people who have not yet acknowledged and resends to each of them. On a client it resends to one
 * socket connection. The owner calls startTimer after construction. On the server side, each
 * ackReceived call shrinks the list and stops the timer once the list is empty. The send loop and
 * ackReceived lock the same list, so it is never modified while a resend is walking it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using ALAZ.SystemEx.NetEx.SocketsEx;

namespace KotHBot
{
    class Ack
    {
        private System.Timers.Timer timer;
        private Message message;
        /// <summary>
        /// Null for client Acks, so only the server-mode paths may use it.
        /// </summary>
        private List<Person> missingAcks;
        private ISocketConnection connection;
        /// <summary>
        /// Set once the Ack is done, so a resend tick already under way does not restart the timer.
        /// </summary>
        private volatile bool stopped;

        /// <summary>
        /// Entry 0 of toAck is not copied, so only the later entries are awaited. For example, a
        /// list of three people waits for two acks.
        /// </summary>
        public Ack(Message m, List<Person> toAck)
        {
            initTimer(true);
            message = m;
            missingAcks = new List<Person>();
            for (int a = 1; a < toAck.Count; a++)
            {
                missingAcks.Add(toAck[a]);
            }
        }

        public Ack(Message m, Person toAck)
        {
            initTimer(true);
            message = m;
            missingAcks = new List<Person>();
            missingAcks.Add(toAck);
        }

        public Ack(Message m, ISocketConnection conn)
        {
            // initTimer nulls missingAcks and connection, so it must run before either field is
            // assigned.
            initTimer(false);
            message = m;
            connection = conn;
        }

        /// <summary>
        /// Picks the tick handler by mode and nulls the field the other mode uses. The timer stays
        /// off until startTimer is called.
        /// </summary>
        public void initTimer(bool isServer)
        {
            timer = new System.Timers.Timer();
            if (isServer)
            {
                connection = null;
                timer.Elapsed += new System.Timers.ElapsedEventHandler(timerFired);
            }
            else
            {
                missingAcks = null;
                timer.Elapsed += new System.Timers.ElapsedEventHandler(timerFiredClient);
            }

            timer.Enabled = false;
            timer.Interval = 3000;
        }

        public void startTimer()
        {
            timer.Enabled = true;
        }

        public void stopTimer()
        {
            // The flag is set before the timer is disabled, so a tick already inside its finally
            // block does not switch the timer back on.
            stopped = true;
            timer.Enabled = false;
        }

        public void timerFired(Object source, System.Timers.ElapsedEventArgs e)
        {
            // The timer is paused while resending and restarted in finally unless the Ack was stopped
            // meanwhile, so a slow send cannot overlap the next tick, and a failed send still retries.
            timer.Enabled = false;
            // The same lock as ackReceived, so an ack cannot remove someone during this loop.
            lock (missingAcks)
            {
                try
                {
                    foreach (Person missed in missingAcks)
                    {
                        missed.sendMessage(message);
                    }
                }
                catch
                {
                    // If one send throws, the people after it in the list are skipped until the
                    // next tick.
                    MessageBox.Show("Could not resend message: connection dropped.", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    timer.Enabled = !stopped;
                }
            }
        }

        public void timerFiredClient(Object source, System.Timers.ElapsedEventArgs e)
        {
            timer.Enabled = false;
            // Each tick serializes the message again with Util.getMessageAsBytes and starts an
            // asynchronous send.
            lock (connection)
            {
                try
                {
                    connection.BeginSend(Util.getMessageAsBytes(message));
                }
                catch
                {
                    MessageBox.Show("Could not resend message to server: connection dropped.", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    timer.Enabled = !stopped;
                }
            }
        }

        /// <summary>
        /// Returns true once nobody is left to wait for, which also stops the timer. An ack from
        /// someone not in the list changes nothing. Any ack arriving after the list has emptied
        /// returns true again. Only server-mode Acks may call this, because on a client missingAcks
        /// is null.
        /// </summary>
        public bool ackReceived(Person p)
        {
            bool stop = false;
            lock (missingAcks)
            {
                missingAcks.Remove(p);
                if (missingAcks.Count == 0)
                {
                    stopTimer();
                    stop = true;
                }
            }
            return stop;
        }
    }
}
