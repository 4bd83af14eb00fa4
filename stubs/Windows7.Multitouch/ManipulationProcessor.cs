// Stands in for the Windows 7 Multitouch .NET library, which no package registry serves.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Windows7.Multitouch.Manipulation
{
    /// <summary>
    /// Keeps the position of each contact that is down and, on each move of a known contact, raises
    /// one delta: the move divided by the contact count, plus the turn and distance ratio about the
    /// other contacts' centre.
    /// </summary>
    public enum ProcessorManipulations
    {
        ALL
    }

    public class ManipulationDeltaEventArgs : EventArgs
    {
        internal ManipulationDeltaEventArgs(SizeF translationDelta, float rotationDelta, float scaleDelta)
        {
            TranslationDelta = translationDelta;
            RotationDelta = rotationDelta;
            ScaleDelta = scaleDelta;
        }

        public SizeF TranslationDelta { get; private set; }

        // Radians.
        public float RotationDelta { get; private set; }

        // A factor.
        public float ScaleDelta { get; private set; }
    }

    // Turns the moves of the contacts that are down into translation, rotation and scale.
    public class ManipulationProcessor
    {
        private readonly Dictionary<uint, PointF> _contacts = new Dictionary<uint, PointF>();

        /// <summary>
        /// The manipulations argument is ignored in this stub, unlike the library, whose processor
        /// reports only the manipulations it is given.
        /// </summary>
        public ManipulationProcessor(ProcessorManipulations manipulations)
        {
        }

        // Rotation and scale are measured only while the moved contact is farther than this from the others' centre.
        public float PivotRadius { get; set; }

        public event EventHandler<ManipulationDeltaEventArgs> ManipulationDelta;

        public void ProcessDown(uint id, PointF position)
        {
            _contacts[id] = position;
        }

        public void ProcessUp(uint id, PointF position)
        {
            _contacts.Remove(id);
        }

        public void ProcessMove(uint id, PointF position)
        {
            PointF old;
            if (!_contacts.TryGetValue(id, out old))
                return;
            _contacts[id] = position;

            int count = _contacts.Count;
            SizeF translation = new SizeF((position.X - old.X) / count, (position.Y - old.Y) / count);
            float rotation = 0;
            float scale = 1;
            if (count > 1)
            {
                PointF pivot = CentreOfOthers(id);
                double oldX = old.X - pivot.X, oldY = old.Y - pivot.Y;
                double newX = position.X - pivot.X, newY = position.Y - pivot.Y;
                double oldLength = Math.Sqrt(oldX * oldX + oldY * oldY);
                double newLength = Math.Sqrt(newX * newX + newY * newY);
                if (oldLength > PivotRadius && newLength > PivotRadius)
                {
                    double turn = Math.Atan2(newY, newX) - Math.Atan2(oldY, oldX);
                    if (turn > Math.PI) turn -= 2 * Math.PI;
                    if (turn < -Math.PI) turn += 2 * Math.PI;
                    rotation = (float)turn;
                    scale = (float)(newLength / oldLength);
                }
            }

            EventHandler<ManipulationDeltaEventArgs> handler = ManipulationDelta;
            if (handler != null)
                handler(this, new ManipulationDeltaEventArgs(translation, rotation, scale));
        }

        private PointF CentreOfOthers(uint id)
        {
            float x = 0, y = 0;
            foreach (KeyValuePair<uint, PointF> contact in _contacts)
            {
                if (contact.Key == id)
                    continue;
                x += contact.Value.X;
                y += contact.Value.Y;
            }
            int others = _contacts.Count - 1;
            return new PointF(x / others, y / others);
        }
    }
}
