/*
 * Tracks messages awaiting acknowledgement, keyed by message number, each held in an Ack that can
 * run a timer. Senders register a message along with the people or connection expected to reply,
 * then call startTimer. Replies arriving through ackReceived clear the entry, and a disconnected
 * person is passed to every pending Ack as if they had replied.
 */
using System.Collections.Generic;
using ALAZ.SystemEx.NetEx.SocketsEx;

namespace KotHBot {
    class AckSystem {
        private Dictionary<int, Ack> acks;

        public AckSystem() {
            acks = new Dictionary<int, Ack>();
        }

        ~AckSystem() {
            foreach (Ack a in acks.Values) {
                a.stopTimer();
            }
        }

        /// <summary>
        /// A per-person reply removes the entry only when that Ack's own ackReceived returns true.
        /// </summary>
        public void ackReceived(int number, Person p) {
            Ack a = null;
            acks.TryGetValue(number, out a);
            if (a != null && a.ackReceived(p)) {
                acks.Remove(number);
            }
        }

        public void ackReceived(int number) {
            Ack a = null;
            acks.TryGetValue(number, out a);
            if (a != null) {
                a.stopTimer();
                acks.Remove(number);
            }
        }

        public void addAck(Message m, List<Person> toAck) {
            // A list holding a single person registers nothing.
            if (toAck.Count > 1) {
                // Dictionary.Add throws if the same message number is already pending.
                acks.Add(m.Number, new Ack(m, toAck));
            }
        }

        public void addAck(Message m, Person p) {
            acks.Add(m.Number, new Ack(m, p));
        }

        public void addAck(Message m, ISocketConnection conn) {
            acks.Add(m.Number, new Ack(m, conn));
        }

        public void removeAck(Message m) {
            Ack a = null;
            acks.TryGetValue(m.Number, out a);
            if (a != null) {
                a.stopTimer();
                acks.Remove(m.Number);
            }
        }

        public void startTimer(Message m) {
            Ack a = null;
            acks.TryGetValue(m.Number, out a);
            if (a != null) {
                a.startTimer();
            }
        }

        public void personDisconnected(Person p) {
            foreach (Ack a in acks.Values) {
                a.ackReceived(p);
            }
        }
    }
}
