/*
 * Defines the contract for a game edit session. Subclasses must supply the edit sections, report
 * unsaved changes and finish the edit. Every other step has a default that does nothing or returns
 * a neutral value. Each call takes its own argument object: the empty ones carry no data, and the
 * filled ones can't change after construction, except the indicator flag, which code in the same
 * assembly can still set. The per-field diff methods work by data id: they fetch current and new
 * previews, compare them, and apply them with a choice of which side is primary. Nothing in the
 * class enforces an order among these calls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Playnite
{
    [WrapClass]
    public abstract class GameEditSessionHandler : IAsyncDisposable
    {
        public class GetEditSectionsAsyncArgs
        {
        }

        public class GetHasUnsavedChangesArgs
        {
        }

        public class VerifyDataArgs
        {
        }

        public class BeginEditArgs
        {
        }

        public class EndEditArgs
        {
        }

        public class CancelEditArgs
        {
        }

        /// <summary>
        /// Tells ApplyDataAsync which of the two previews in ApplyDataArgs was chosen as primary.
        /// </summary>
        public enum DataDiffPrimarySelection
        {
            Current = 0,
            New = 1,
        }

        public class ApplyDataArgs
        {
            public string DataId { get; }
            public GameDataDiffPreview CurrentValue { get; }
            public GameDataDiffPreview NewValue { get; }
            public DataDiffPrimarySelection PrimarySelection { get; }

            public ApplyDataArgs(
                 string dataId,
                 GameDataDiffPreview currentValue,
                 GameDataDiffPreview newValue,
                 DataDiffPrimarySelection primarySelection)
            {
                DataId = dataId;
                CurrentValue = currentValue;
                NewValue = newValue;
                PrimarySelection = primarySelection;
            }
        }

        public class GetCurrentValuePreviewArgs
        {
            public string DataId { get; }
            public CancellationToken CancelToken { get; }

            public GetCurrentValuePreviewArgs(
                string dataId,
                CancellationToken cancelToken)
            {
                DataId = dataId;
                CancelToken = cancelToken;
            }
        }

        public class GetNewValuePreviewArgs
        {
            public string DataId { get; }
            public object NewValue { get; }
            public CancellationToken CancelToken { get; }

            public GetNewValuePreviewArgs(string dataId, object newValue, CancellationToken cancelToken)
            {
                DataId = dataId;
                NewValue = newValue;
                CancelToken = cancelToken;
            }
        }

        public class GetIsNewValueDifferentArgs
        {
            public string DataId { get; }
            public GameDataDiffPreview CurrentValue { get; }
            public GameDataDiffPreview NewValue { get; }
            public CancellationToken CancelToken { get; }

            /// <summary>
            /// The parameter order here is current, new, id, token, while ApplyDataArgs takes the
            /// id first, so callers must match arguments by position carefully.
            /// </summary>
            public GetIsNewValueDifferentArgs(
                GameDataDiffPreview currentValue,
                GameDataDiffPreview newValue,
                string dataId,
                CancellationToken cancelToken)
            {
                NewValue = newValue;
                DataId = dataId;
                CurrentValue = currentValue;
                CancelToken = cancelToken;
            }
        }

        public class OnShowFieldSaveIndicatorChangedArgs
        {
            /// <summary>
            /// The setter is internal, so code in this assembly can change the flag on an existing
            /// instance after construction.
            /// </summary>
            public bool ShowIndicator { get; internal set; }

            public OnShowFieldSaveIndicatorChangedArgs(bool showIndicator)
            {
                ShowIndicator = showIndicator;
            }
        }

        public abstract Task<List<GameEditSessionSection>> GetEditSectionsAsync(GetEditSectionsAsyncArgs args);
        public abstract bool GetHasUnsavedChanges(GetHasUnsavedChangesArgs args);
        public abstract Task EndEditAsync(EndEditArgs args);

        /// <summary>
        /// The default reports an empty collection, so data passes verification unless an override
        /// returns entries.
        /// </summary>
        public virtual async Task<ICollection<string>> VerifyDataAsync(VerifyDataArgs args)
        {
            return new List<string>();
        }

        public virtual async Task BeginEditAsync(BeginEditArgs args)
        {
        }

        public virtual async Task CancelEditAsync(CancelEditArgs args)
        {
        }

        public virtual async Task ApplyDataAsync(ApplyDataArgs args)
        {
        }

        /// <summary>
        /// The default yields null for every data id.
        /// </summary>
        public virtual async Task<GameDataDiffPreview> GetCurrentValuePreviewArgsAsync(GetCurrentValuePreviewArgs args)
        {
            return null;
        }

        /// <summary>
        /// The default yields null whatever NewValue holds.
        /// </summary>
        public virtual async Task<GameDataDiffPreview> GetNewValuePreviewArgsAsync(GetNewValuePreviewArgs args)
        {
            return null;
        }

        /// <summary>
        /// The default answers true for any pair, even when both previews are null, so every new
        /// value counts as different unless overridden.
        /// </summary>
        public virtual async Task<bool> GetIsNewValueDifferentAsync(GetIsNewValueDifferentArgs args)
        {
            return true;
        }

        /// <summary>
        /// There is nothing to release by default, so awaiting this completes with no work done.
        /// </summary>
        public virtual async ValueTask DisposeAsync()
        {
        }

        public virtual void OnShowFieldSaveIndicatorChanged(OnShowFieldSaveIndicatorChangedArgs args)
        {
        }
    }
}
