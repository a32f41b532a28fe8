/*
 * Runs a small form that looks up, saves and closes cards through a SignalR hub connection. The
 * constructor fills the card-type list, registers hub handlers, starts connecting and arms a timer
 * that keeps retrying the connection. Hub messages drive the state: a "record" message sets the
 * record id that saving requires, and a "card" message fills the fields and enables Save and Close
 * card. User actions in the code box and on the two buttons send formatted command strings back
 * through the hub, and status text is shown through ShowStatus.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using AxGrFingerXLib;

using Microsoft.AspNet.SignalR.Client;

using TGrFinger;

using WebIDWriter;
using WebIDWriter.Properties;

namespace App.Runtime
{
    public sealed partial class ReaderForm : Form
    {
        /// <summary>
        /// Captured after InitializeComponent so that async handlers and timer callbacks can await
        /// it before they update controls.
        /// </summary>
        private readonly SynchronizationContext uiContext;

        private AxGrFingerXCtrl axGrFingerXCtrl1;
        private bool _isOpened;
        private int _numEnrolled;
        private bool _isCapturing;
        private ConcurrentDictionary<uint, TemplateData> _tableDataDic = new ConcurrentDictionary<uint, TemplateData>();

        /// <summary>
        /// Set while a connection attempt is in flight, so overlapping timer ticks do not start a
        /// second one.
        /// </summary>
        private bool _searchingReader;
        private System.Threading.Timer _checkingReaderTimer;
        private byte _isReaderConnected;
        /// <summary>
        /// Record id from the last "record" hub message; zero means none has arrived yet, and
        /// SaveRecord refuses to run.
        /// </summary>
        private uint _signalRId;
        private SubRec _fetchedCard;
        /// <summary>
        /// Card id sent by SaveRecord. It is set from the fetched card, replaced by a fixed value
        /// for the special codes, and zeroed by ClearCardInfo.
        /// </summary>
        private uint _currentCardId;
        private System.Threading.Timer _hideStatusTimer;
        /// <summary>
        /// True while a hide timer is pending. ShowStatus ignores empty-text calls in the meantime,
        /// so the message stays until HideStatus clears this flag.
        /// </summary>
        private bool _statusTimerRunning;
        private bool _isLoggingOut;
        private ConnectionManager _connectionManager;
        private HubClient _hubClient;

        public ReaderForm()
        {
            this.InitializeComponent();
            this.uiContext = SynchronizationContext.Current;
            this._isOpened = Settings.Default.Fingerprint;
            cardTypeBox.Items.Clear();
            cardTypeBox.Items.AddRange(LocalizedStrings.CardTypeNames);
            this.Text = string.Format(ResourceLoaderB.GetString(1661), BuildInfo.ProductName, BuildInfo.Version);

            _connectionManager = new ConnectionManager();
            _hubClient = new HubClient(((IConnectionSource)_connectionManager).Connection);
            RegisterHubHandlers();
            ResetStatus();
            ResetForm();

            // The task is not awaited. Its outcome only shows up through ShowStatus, and the timer
            // below retries later if the attempt failed.
            StartConnectionAsync().ConfigureAwait(ResourceLoaderA.ReadInt32(1504) != 0);
            // The first tick and the repeat period come from the loaded table. Each tick calls
            // StartConnectionAsync, which returns at once unless the connection is disconnected.
            _checkingReaderTimer = new System.Threading.Timer(CheckingReaderAsync);
            _checkingReaderTimer.Change(ResourceLoaderA.ReadInt32(1508), ResourceLoaderA.ReadInt32(1512));
        }

        /// <summary>
        /// Copies _fetchedCard into the fields. In card mode, three card types counted from a
        /// loaded base type display the same strings that TryGetCardType recognizes instead of the
        /// raw code, so saving that text later takes the special-code path.
        /// </summary>
        private async Task<bool> ShowFetchedCardAsync(bool isCardMode)
        {
            await uiContext;

            if (isCardMode)
            {
                switch (_fetchedCard.CardType - ResourceLoaderA.ReadInt32(2088))
                {
                    case 0:
                        cardId.Text = ResourceLoaderB.GetString(950);
                        break;
                    case 1:
                        cardId.Text = ResourceLoaderB.GetString(930);
                        break;
                    case 2:
                        cardId.Text = ResourceLoaderB.GetString(941);
                        break;
                    default:
                        cardId.Text = _fetchedCard.Code;
                        break;
                }
            }

            _currentCardId = _fetchedCard.Id;
            cbName.Text = _fetchedCard.Name;
            // Types above a loaded limit get a fixed list index instead of being used directly as
            // the index.
            cardTypeBox.SelectedIndex = _fetchedCard.CardType > ResourceLoaderA.ReadInt32(2092) ? ResourceLoaderA.ReadInt32(2096) : _fetchedCard.CardType;

            return ResourceLoaderA.ReadInt32(2100) != 0;
        }

        private async void ShowStatus(string text, int interval)
        {
            // This check runs before the await. While a hide timer is pending, a request to hide
            // is dropped.
            if (_statusTimerRunning && text.Length == 0)
            {
                return;
            }

            await uiContext;

            if (text.Length == 0)
            {
                label5.Visible = ResourceLoaderA.ReadInt32(2132) != 0;
                return;
            }

            // Text that starts with the error prefix (the same string SaveRecord prepends to
            // failures) is red, and anything else is blue. Only the text from a loaded offset
            // onward is displayed.
            label5.ForeColor = text.Substring(ResourceLoaderA.ReadInt32(2136), ResourceLoaderA.ReadInt32(2140)) == ResourceLoaderB.GetString(689) ? Color.Red : Color.Blue;
            label5.Text = text.Substring(ResourceLoaderA.ReadInt32(2144));
            label5.Visible = ResourceLoaderA.ReadInt32(2148) != 0;
            label5.BringToFront();
            label5.Refresh();

            // Only intervals above a loaded threshold start a hide timer. HideStatus then runs
            // after interval milliseconds.
            if (interval > ResourceLoaderA.ReadInt32(2152))
            {
                _statusTimerRunning = ResourceLoaderA.ReadInt32(2156) != 0;
                _hideStatusTimer = new System.Threading.Timer(HideStatus, null, interval, ResourceLoaderA.ReadInt32(2160));
            }
        }

        /// <summary>
        /// Validates the input and sends a save command. It needs a record id from the hub and a
        /// stored record name that matches it. Special codes set the type themselves; otherwise the
        /// type, card id, code and name must all be present. The command carries the record id, the
        /// current time, the card id, the type and the keep-valid value.
        /// </summary>
        private async void SaveRecord()
        {
            label4.Text = string.Empty;
            label4.ForeColor = Color.Blue;
            ShowStatus(string.Empty, ResourceLoaderA.ReadInt32(2180));

            // One combo index is remapped to a loaded value before the cast to byte.
            byte cardType = (byte)(cardTypeBox.SelectedIndex == ResourceLoaderA.ReadInt32(2184) ? ResourceLoaderA.ReadInt32(2188) : cardTypeBox.SelectedIndex);
            string cardCode = cardId.Text.Trim().ToUpper();
            int keepValid = checkSaveKeepValid.Checked ? ResourceLoaderA.ReadInt32(2196) : ResourceLoaderA.ReadInt32(2192);
            // When keepValid equals a loaded value the checkbox is reset, but the value already
            // read is still sent.
            if (keepValid == ResourceLoaderA.ReadInt32(2200))
            {
                checkSaveKeepValid.Checked = ResourceLoaderA.ReadInt32(2204) != 0;
            }

            if (_signalRId == 0)
            {
                ShowStatus(ResourceLoaderB.GetString(2527), ResourceLoaderA.ReadInt32(2208));
                return;
            }

            if (!TryGetRecordName(_signalRId, out string cardName))
            {
                // Here cardName holds the failure text from TryGetRecordName, and the error prefix
                // makes ShowStatus show it in red.
                ShowStatus(string.Concat(ResourceLoaderB.GetString(689), cardName), ResourceLoaderA.ReadInt32(2212));
                return;
            }

            if (TryGetCardType(cardCode, out byte resultType))
            {
                cardType = resultType;
                // Special codes replace any fetched card id with a fixed one, so they can be saved
                // without a lookup.
                _currentCardId = (uint)ResourceLoaderA.ReadInt32(2216);
            }
            else if (cardType == 0 || _currentCardId == 0 || cardCode.Length == 0 || cbName.Text.Length == 0)
            {
                ShowStatus(ResourceLoaderB.GetString(2612), ResourceLoaderA.ReadInt32(2220));
                return;
            }

            ulong timestamp = EpochClock.Now();

            await _hubClient.Invoke(string.Format(ResourceLoaderB.GetString(2653), _signalRId, timestamp, _currentCardId, cardType, keepValid), null, null, ResourceLoaderA.ReadInt32(2248));
        }

        /// <summary>
        /// Asks for confirmation using the fetched card name, then sends a close command with the
        /// card's id. The Close card button is enabled only after a "card" message sets
        /// _fetchedCard, and ClearCardInfo disables it again.
        /// </summary>
        private async void CloseCard()
        {
            if (!Dialogs.Confirm(string.Format(ResourceLoaderB.GetString(2702), _fetchedCard.Name)))
            {
                return;
            }

            await _hubClient.Invoke(string.Format(ResourceLoaderB.GetString(2775), _fetchedCard.Id), null, null, ResourceLoaderA.ReadInt32(2280));
        }

        /// <summary>
        /// Special codes need no lookup and only enable Save. An empty code or type index 0 clears
        /// the card fields. Otherwise the encoded code and the type index are sent, and the answer
        /// arrives through the "card" handler.
        /// </summary>
        private async Task LookupCardAsync()
        {
            string normalizedCode = cardId.Text.Trim().ToUpper();

            if (TryGetCardType(normalizedCode, out _))
            {
                submitButton.Enabled = ResourceLoaderA.ReadInt32(2312) != 0;
                submitButton.Focus();
                return;
            }

            int index = cardTypeBox.SelectedIndex == ResourceLoaderA.ReadInt32(2316) ? ResourceLoaderA.ReadInt32(2320) : cardTypeBox.SelectedIndex;
            if (normalizedCode.Length == 0 || index == 0)
            {
                ClearCardInfo();
                return;
            }

            await _hubClient.Invoke(string.Format(ResourceLoaderB.GetString(2792), CardCodeEncoder.Encode(normalizedCode), index), null, null, ResourceLoaderA.ReadInt32(2324));
        }

        /// <summary>
        /// Only some key codes, read from the table, trigger a lookup, and label4 and the status
        /// line are cleared first. Another key moves focus to the type box while _isLoggingOut is
        /// set.
        /// </summary>
        private async void cardId_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)e.KeyCode == ResourceLoaderA.ReadInt32(2356) || ((int)e.KeyCode == ResourceLoaderA.ReadInt32(2360) && !_isLoggingOut))
            {
                label4.Text = string.Empty;
                ShowStatus(string.Empty, ResourceLoaderA.ReadInt32(2364));
                await LookupCardAsync();
                return;
            }

            if ((int)e.KeyCode == ResourceLoaderA.ReadInt32(2380) && _isLoggingOut)
            {
                cardTypeBox.Focus();
            }
        }

        /// <summary>
        /// These handlers are invoked by the hub client, so each one that touches controls either
        /// goes through ShowStatus or awaits uiContext first.
        /// </summary>
        private void RegisterHubHandlers()
        {
            _hubClient.On<SubRec>("record", record =>
            {
                RecordDataHolder.RecordData = record;
                _signalRId = record.Id;
                ShowStatus("*Record: " + record.Name, 0);
            });
            _hubClient.On<SubRec>("card", async card =>
            {
                _fetchedCard = card;
                await ShowFetchedCardAsync(true);
                await uiContext;
                submitButton.Enabled = btnClose.Enabled = true;
            });
            _hubClient.On<string, int>("status", ShowStatus);
        }

        /// <summary>
        /// Returns at once while another attempt is running or the connection is not Disconnected,
        /// so the periodic timer only retries after a drop or a failure. Success sets
        /// _isReaderConnected to 1 and shows a message with a 3000 ms interval. Failure sets it to
        /// 0 and shows a message with interval 0.
        /// </summary>
        private async Task StartConnectionAsync()
        {
            HubConnection connection = ((IConnectionSource)_connectionManager).Connection;
            if (_searchingReader || connection.State != ConnectionState.Disconnected)
            {
                return;
            }

            _searchingReader = true;
            try
            {
                await connection.Start();
                _isReaderConnected = 1;
                ShowStatus("*Connected to " + connection.Url, 3000);
            }
            catch (Exception)
            {
                _isReaderConnected = 0;
                ShowStatus("!Not connected to " + connection.Url, 0);
            }
            _searchingReader = false;
        }

        private async void CheckingReaderAsync(object state)
        {
            await StartConnectionAsync();
        }

        /// <summary>
        /// Clears the flag first; otherwise ShowStatus would ignore the empty text and never hide
        /// the message.
        /// </summary>
        private void HideStatus(object state)
        {
            _statusTimerRunning = false;
            ShowStatus(string.Empty, 0);
        }

        private void ResetStatus()
        {
            _statusTimerRunning = false;
            label4.Text = string.Empty;
            label5.Visible = false;
        }

        private void ResetForm()
        {
            cardId.Text = string.Empty;
            // Needs at least one item in the list. Index 0 leaves the type unset, so
            // LookupCardAsync does nothing until the user picks a type.
            cardTypeBox.SelectedIndex = 0;
            checkSaveKeepValid.Checked = false;
            ClearCardInfo();
        }

        /// <summary>
        /// Disables Save and Close card, so neither can act on a cleared card until the next "card"
        /// message.
        /// </summary>
        private void ClearCardInfo()
        {
            _fetchedCard = null;
            _currentCardId = 0;
            cbName.Text = string.Empty;
            submitButton.Enabled = btnClose.Enabled = false;
        }

        /// <summary>
        /// Succeeds only when the stored record matches recordId and has a name. Otherwise name
        /// becomes a message; for example, id 7 with no stored record gives "Record 7 has no name".
        /// </summary>
        private static bool TryGetRecordName(uint recordId, out string name)
        {
            SubRec record = RecordDataHolder.RecordData;
            name = record?.Name;
            if (record == null || record.Id != recordId || string.IsNullOrEmpty(name))
            {
                name = "Record " + recordId + " has no name";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps the three special code strings to types 11, 12 and 13. Any other code gives 0 and
        /// returns false.
        /// </summary>
        private static bool TryGetCardType(string code, out byte cardType)
        {
            cardType = code == ResourceLoaderB.GetString(950) ? (byte)11 : code == ResourceLoaderB.GetString(930) ? (byte)12 : code == ResourceLoaderB.GetString(941) ? (byte)13 : (byte)0;
            return cardType != 0;
        }
    }
}
