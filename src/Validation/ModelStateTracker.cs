/*
 * Collects validation errors as a map from field name to a set of messages and exposes it
 * read-only through IReadOnlyDictionary. Each change replaces Errors with a new immutable
 * dictionary, so a tracker built from another's Errors stays independent of it. Errors can be
 * merged in from dictionaries, other trackers or nested AggregateExceptions, then turned into an
 * AggregateException by ThrowIfInvalid or into a StatusResult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.Json;
using System.Xml.Linq;
using Talrenia.Common.Helpers;

namespace Talrenia.Common.Validation
{
    /// <summary>
    /// Use this tracker class for reporting errors on models.
    ///
    /// When calling context.SaveChanges(), you must call ModelState.ThrowIfInvalid() prior to saving.
    /// </summary>
    public class ModelStateTracker : IReadOnlyDictionary<string, IReadOnlySet<string>>
    {
        /// <summary>
        /// Valid exactly when no field has an entry; Remove and ClearErrors can make it valid
        /// again.
        /// </summary>
        public bool IsValid => Errors.Count == 0;

        // Use [key] = ModelField, [value] = ErrorMessage
        public ImmutableDictionary<string, ImmutableHashSet<string>> Errors { get; private set; } = ImmutableDictionary<string, ImmutableHashSet<string>>.Empty;

        public ModelStateTracker()
        {
        }

        /// <summary>
        /// Shares the other tracker's current immutable Errors; later additions on either side swap
        /// in new dictionaries and do not affect the other.
        /// </summary>
        public ModelStateTracker(ModelStateTracker tracker) : this(tracker.Errors)
        {
        }

        public ModelStateTracker(IDictionary<string, string[]> errors) : this(errors.Select(kvp => new KeyValuePair<string, IEnumerable<string>>(kvp.Key, kvp.Value)))
        {
        }

        public ModelStateTracker(IEnumerable<KeyValuePair<string, IEnumerable<string>>> errors)
        {
            AddErrors(errors);
        }

        public ModelStateTracker(ImmutableDictionary<string, ImmutableHashSet<string>> Errors)
        {
            this.Errors = Errors;
        }

        public void AddModelError(string key, string errorMessage)
        {
            var errors = Errors;
            // Messages form a set, so adding "Required" twice to "Name" keeps one entry.
            if (errors.ContainsKey(key))
            {
                errors = errors.SetItem(
                    key,
                    errors[key].Add(errorMessage)
                );
            }
            else
            {
                errors = errors.SetItem(
                    key,
                    ImmutableHashSet.Create(errorMessage)
                );
            }

            Errors = errors;
        }

        public void AddModelError(ModelValidationException modelValidationException)
            => AddModelError(modelValidationException.FieldName, modelValidationException.Message);

        public void AddErrors(ModelStateTracker modelStateTracker)
        {
            AddErrors(modelStateTracker.Errors.Select(kvp => new KeyValuePair<string, IEnumerable<string>>(kvp.Key, kvp.Value)));
        }

        public void AddErrors(IDictionary<string, string[]> errors)
        {
            AddErrors(errors.Select(kvp => new KeyValuePair<string, IEnumerable<string>>(kvp.Key, kvp.Value)));
        }

        public void AddErrors(IEnumerable<KeyValuePair<string, IEnumerable<string>>> errors)
        {
            var newErrors = Errors;
            foreach (var error in errors)
            {
                // Existing keys take the set union: {"Required"} plus ["Too long"] gives both
                // messages; new keys get the incoming messages with duplicates removed.
                if (newErrors.ContainsKey(error.Key))
                {
                    newErrors = newErrors.SetItem(
                        error.Key,
                        newErrors[error.Key].Union(error.Value)
                    );
                }
                else
                {
                    newErrors = newErrors.SetItem(
                        error.Key,
                        error.Value.ToImmutableHashSet()
                    );
                }
            }
            // Assigned only after the loop, so if enumerating errors throws midway, Errors is left
            // unchanged.
            Errors = newErrors;
        }

        public void AddErrors(AggregateException aggregateException)
        {
            // Nested AggregateExceptions are walked recursively; inner exceptions of any other
            // type are ignored.
            foreach (var innerException in aggregateException.InnerExceptions)
            {
                if (innerException is ModelValidationException mvex)
                {
                    AddModelError(mvex);
                }
                else if (innerException is AggregateException aex)
                {
                    AddErrors(aex);
                }
            }
        }

        public void Remove(string key)
        {
            Errors = Errors.Remove(key);
        }

        public void ClearErrors()
        {
            Errors = Errors.Clear();
        }

        public void ThrowIfInvalid()
        {
            if (IsValid == false)
            {
                // One ModelValidationException per message, so a field with two messages yields
                // two inner exceptions.
                var errors = Errors.SelectMany(
                    kvp => kvp.Value.Select(v => new ModelValidationException(kvp.Key, v))
                );
                var vex = new AggregateException(errors);
                throw vex;
            }
        }

        public StatusResult ToStatusResult()
        {
            if (IsValid == false)
            {
                // Message sets become arrays for errorList; a valid tracker instead returns a
                // default StatusResult.
                var result = Errors.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.ToArray());
                return new StatusResult
                {
                    status = "ERROR",
                    errorList = result,
                };
            }

            return new StatusResult();
        }

        public IEnumerable<string> Keys => Errors.Keys;

        public IEnumerable<IReadOnlySet<string>> Values => Errors.Values;

        public int Count => Errors.Count;

        /// <summary>
        /// Throws KeyNotFoundException for a field with no errors; use TryGetValue to probe.
        /// </summary>
        public IReadOnlySet<string> this[string key] => Errors[key];

        public bool ContainsKey(string key) => Errors.ContainsKey(key);

        public bool TryGetValue(string key, [MaybeNullWhen(false)] out IReadOnlySet<string> value)
        {
            var rval = Errors.TryGetValue(key, out var v);
            value = v;
            return rval;
        }

        /// <summary>
        /// Re-wraps each pair so the immutable sets are exposed as IReadOnlySet.
        /// </summary>
        public IEnumerator<KeyValuePair<string, IReadOnlySet<string>>> GetEnumerator() =>
            Errors.Select(a => new KeyValuePair<string, IReadOnlySet<string>>(a.Key, a.Value)).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
