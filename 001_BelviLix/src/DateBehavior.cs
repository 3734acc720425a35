/*
 * Masks an entry's text to a date pattern by placing the pattern's separator characters at fixed
 * positions as the user types or deletes, and by keeping the cursor beside the edited character.
 * The constructor turns the format into a map from position to separator. Attaching shows the
 * format as a placeholder and hooks TextChanged. Each change strips the separators, reinserts them
 * where enough characters exist, trims any overflow, and writes the text back with the handler
 * briefly unhooked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BelviLix
{
    public class DateBehavior : Behavior
    {
        private string dateFormat;
        private const string DateCharacters = "dDmMyY";
        /// <summary>
        /// Maps each position of a format character outside DateCharacters to that character. For
        /// "MM/dd/yyyy" this is {2:'/', 5:'/'}. A null map disables formatting.
        /// </summary>
        private IDictionary<int, char> _separators;

        public DateBehavior(string dateFormat)
        {
            this.dateFormat = dateFormat;
            SetPositions();
        }
        public DateBehavior()
        {
            dateFormat = "MM/dd/yyyy";
            SetPositions();
        }

        protected override void OnAttachedTo(BindableObject bindable)
        {
            // With a null format, nothing is hooked and no placeholder is set.
            if (dateFormat != null)
            {
                if (bindable is CKFloatingEntry entry)
                {
                    entry.SecondPlaceholder = dateFormat;
                    entry.InputField.TextChanged += Entry_TextChanged;
                }
                else if (bindable is Entry simpleEntry)
                {
                    simpleEntry.Placeholder = dateFormat;
                    simpleEntry.TextChanged += Entry_TextChanged;
                }
            }
            base.OnAttachedTo(bindable);
        }
        protected override void OnDetachingFrom(BindableObject bindable)
        {
            if (bindable is CKFloatingEntry entry)
            {
                entry.InputField.TextChanged -= Entry_TextChanged;
            }
            else if (bindable is Entry simpleEntry)
            {
                simpleEntry.TextChanged -= Entry_TextChanged;
            }
            base.OnDetachingFrom(bindable);
        }

        private void SetPositions()
        {
            if (string.IsNullOrEmpty(dateFormat))
            {
                _separators = null;
                return;
            }

            var initialSet = new Dictionary<int, char>();
            for (int i = 0; i < dateFormat.Length; i++)
                if (!DateCharacters.Contains(dateFormat[i]))
                    initialSet.Add(i, dateFormat[i]);

            _separators = initialSet;
        }

        private async void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only CKEntry senders are formatted; other senders leave the text unchanged.
            if (sender is CKEntry entry)
            {
                var text = entry.Text;

                if (string.IsNullOrWhiteSpace(text) || _separators == null)
                    return;

                var isDeleting = e.OldTextValue != null && e.NewTextValue.Length < e.OldTextValue.Length;
                var newCursorPosition = entry.CursorPosition;

                // This is the index of the first differing character: -1 when the text is
                // unchanged, and 0 when there was no earlier text.
                var positionOfChangedCharacter = e.OldTextValue != null ? GetPositionOfChangedCharacter(e.NewTextValue, e.OldTextValue) : 0;

                if (positionOfChangedCharacter > -1)
                {
                    if (!isDeleting)
                    {
                        newCursorPosition = positionOfChangedCharacter + 1;
                    }
                    else
                    {
                        newCursorPosition = positionOfChangedCharacter;
                        // Deleting a separator also deletes the character before it. Going from
                        // "12/" to "12" gives position 2, which is a separator, so the text
                        // becomes "1" and the cursor moves to 1.
                        if (_separators.ContainsKey(positionOfChangedCharacter))
                        {
                            newCursorPosition -= 1;
                            text = text.Remove(positionOfChangedCharacter - 1, 1);
                        }
                    }
                }

                // All separators are stripped so they can be rebuilt purely from their positions.
                var newText = string.Join(string.Empty, text.Split(_separators.Values.ToArray()));
                text = newText;
                foreach (var position in _separators)
                {
                    // A separator is inserted only once a character sits at its position. For the
                    // digits "1231", key 2 gives "12/31", and key 5 is skipped because a length of
                    // 5 is less than 6.
                    if (text.Length < position.Key + 1)
                        continue;

                    var value = position.Value.ToString();
                    if (text.Substring(position.Key, 1) != value)
                    {
                        text = text.Insert(position.Key, value);
                        // Typing "3" after "12" puts the cursor at 3. The slash inserted at 2 then
                        // pushes it to 4, just after the "3".
                        if ((position.Key + 1 == newCursorPosition || newCursorPosition == position.Key) && !isDeleting)
                        {
                            newCursorPosition += 1;
                        }
                    }
                }
                // Input longer than the pattern loses its last character, and the cursor skips
                // forward past a separator.
                if (text.Length > dateFormat.Length)
                {
                    text = text.Remove(text.Length - 1);
                    newCursorPosition = entry.CursorPosition + 1;
                    
                    if (_separators.ContainsKey(newCursorPosition))
                    {
                        newCursorPosition += 1;
                    }
                }
                if (entry.Text != text)
                {
                    // Unhooking stops the Text assignment from re-entering this handler. The short
                    // delay lets that change event pass before the handler is rehooked, and the
                    // cursor is moved only afterwards.
                    entry.TextChanged -= Entry_TextChanged;
                    entry.Text = text;
                    await Task.Delay(10);
                    entry.TextChanged += Entry_TextChanged;
                    if (newCursorPosition >= 0)
                    {
                        entry.CursorPosition = newCursorPosition;               
                    }
                }
            }
        }

        /// <summary>
        /// Returns the length of the common prefix, counted over the shorter string, or -1 when
        /// both strings are equal.
        /// </summary>
        private int GetPositionOfChangedCharacter(string newValue, string oldValue)
        {
            if (newValue == oldValue)
            {
                return -1;
            }
            else if (newValue.Length > oldValue.Length)
            {
                var count = 0;
                for (int i = 0; i < oldValue.Length; i++)
                {
                    if (newValue[i] == oldValue[i])
                    {
                        count++;
                    }
                    else
                    {
                        break;
                    }
                }

                return count;
            }
            else
            {
                var count = 0;
                for (int i = 0; i < newValue.Length; i++)
                {
                    if (newValue[i] == oldValue[i])
                    {
                        count++;
                    }
                    else
                    {
                        break;
                    }
                }

                return count;
            }
        }
    }
}
