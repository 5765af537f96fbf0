/*
 * Turns encoder validation results for a job into Settings Advisor notices, per-job error text and
 * an encoder-enabled flag, and repairs a few reported problems in job XML. Initialize fills a
 * table that maps message codes to action bits, and it must run before any validation because
 * ProcessSettingsAdvisorMessages reads that table. ValidateBuffer, ValidateFile and
 * HandleAsyncSettingsAdvisorMessage each take a list of validation errors and pass it through
 * ProcessSettingsAdvisorMessages. They then send the queued messages either to the selected job's
 * error list or to SettingsAdvisor. Shared static state holds the action table, the code-to-text
 * notice table, the last validated buffer and the encoder-allowed flag, whose changes are raised
 * through an event.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lannera
{
    class Validation
    {
        /// <summary>
        /// Action bit values stored in SettingsAdvisorError.Action and combined with |; LOAD_OK and
        /// MSG are both zero, meaning no bit is set.
        /// </summary>
        private const int LOAD_OK = 0;
        private const int LOAD_FAIL = 1;
        private const int DISABLE_ENCODER = 2;

        private const int MSG = 0;
        /// <summary>
        /// Of all these bits, the processing in this class tests only LOAD_FAIL, NO_MSG and
        /// GUI_FIXUP; the other bits are stored in the table but no method here reads them.
        /// </summary>
        private const int NO_MSG = 4;
        private const int FAIL_TO_ENCODE = 8;
        private const int GUI_FIXUP = 16;
        private const int DISABLE_PREVIEW = 32;
        private const int ATTEMPT_PREVIEW = 64;
        /// <summary>
        /// These three share the value 16 with GUI_FIXUP, so any Action holding one of them is read
        /// as a fixup request.
        /// </summary>
        private const int GUI_RENAME = 16;
        private const int GUI_DELETE = 16;
        private const int GUI_FIX_META = 16;


        /// <summary>
        /// True while the last processed batch held an ERROR-severity message;
        /// ProcessSettingsAdvisorMessages updates it and raises ValidationCanEncodeStateEvent only
        /// when its value changes.
        /// </summary>
        public static bool ValidationDisallowsEncoder = false;

        /// <summary>
        /// canEncode is passed as the inverse of ValidationDisallowsEncoder at the moment the flag
        /// changes.
        /// </summary>
        public delegate void ValidationCanEncodeStateHandler(bool canEncode);

        /// <summary>
        /// Synchronized makes the event's add and remove accessors take a lock, so handlers can
        /// subscribe or unsubscribe from several threads without losing each other.
        /// </summary>
        [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static event ValidationCanEncodeStateHandler ValidationCanEncodeStateEvent;

        /// <summary>
        /// Maps a message code to its action bits; it stays null until Initialize runs, and it
        /// grows at run time as unseen codes are cached with action MSG.
        /// </summary>
        private static Dictionary<int, SettingsAdvisorError> Actions;

        /// <summary>
        /// When one of these is set, the matching code (302, 303 or 502) is dropped before any
        /// other handling, so it adds no notice and no error text, and it does not count toward
        /// disabling the encoder.
        /// </summary>
        public static bool _SuppressSA302 = true;
        public static bool _SuppressSA303 = true;
        public static bool _SupressSA502 = true;

        /// <summary>
        /// Code-to-text notices that ValidateBuffer loads lazily through InitCNNotices; the table
        /// stays empty until the first queued message needs it.
        /// </summary>
        private static Dictionary<int, string> CnNotices = new Dictionary<int, string>();

        /// <summary>
        /// One row of the action table; the Severity field is stored, but the processing in this
        /// class uses the severity reported with each error instead.
        /// </summary>
        private struct SettingsAdvisorError
        {
            public int Code;
            public int Action;
            public SettingsAdvisorItem.SeverityEnum Severity;

            public SettingsAdvisorError(int code, int action, SettingsAdvisorItem.SeverityEnum severity)
            {
                Code = code;
                Action = action;
                Severity = severity;
            }
        }

        /// <summary>
        /// Adds the row for code or replaces it, so a repeated code keeps the values from the last
        /// call.
        /// </summary>
        private static void _MkEntry(int code, int action, SettingsAdvisorItem.SeverityEnum severity)
        {
            Actions[code] = new SettingsAdvisorError(code, action, severity);
        }

        // Must be called during initialization after SettingsAdvisor is created
        public static void Initialize()
        {
            // Recreated on each call, which also drops any codes cached from earlier validations.
            Actions = new Dictionary<int, SettingsAdvisorError>();

            // No row sets NO_MSG, so every code in this table is queued as a message when it is
            // reported; rows may combine bits, e.g. 308 stores GUI_FIXUP | DISABLE_ENCODER = 16 |
            // 2 = 18.
            _MkEntry(1, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(2, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(3, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(4, MSG, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(5, MSG, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(6, MSG, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(101, MSG, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(102, MSG, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(103, MSG, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(104, MSG, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(201, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(202, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(203, MSG, SettingsAdvisorItem.SeverityEnum.INFO);
            _MkEntry(204, MSG, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(205, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(206, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(207, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(208, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(209, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(210, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(211, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(212, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(213, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(214, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(215, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(216, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(301, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(302, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(303, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(304, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(308, GUI_FIXUP | DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(309, GUI_FIXUP | DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(310, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(311, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(312, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(313, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(314, DISABLE_PREVIEW, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(315, DISABLE_PREVIEW, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(316, ATTEMPT_PREVIEW, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(317, ATTEMPT_PREVIEW, SettingsAdvisorItem.SeverityEnum.ERROR);
            // 16 | MSG equals 16, which is the GUI_FIXUP bit.
            _MkEntry(318, 16 | MSG, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(319, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(401, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(402, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(403, MSG, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(404, MSG, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(405, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(406, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(407, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(408, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(501, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(502, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(503, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(601, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(602, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(603, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.INFO);
            _MkEntry(604, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(605, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(701, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(702, MSG, SettingsAdvisorItem.SeverityEnum.INFO);
            _MkEntry(703, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(704, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(705, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(706, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(707, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(708, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(709, MSG, SettingsAdvisorItem.SeverityEnum.INFO);
            _MkEntry(710, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(711, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(712, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(713, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(714, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(715, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(716, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(717, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(718, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(719, MSG, SettingsAdvisorItem.SeverityEnum.INFO);
            _MkEntry(720, MSG, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(721, MSG, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(722, MSG, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(723, MSG, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(724, MSG, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(725, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(726, MSG, SettingsAdvisorItem.SeverityEnum.INFO);
            _MkEntry(727, MSG, SettingsAdvisorItem.SeverityEnum.INFO);
            _MkEntry(728, MSG, SettingsAdvisorItem.SeverityEnum.INFO);
            _MkEntry(729, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(730, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(731, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(732, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(733, MSG, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(734, MSG, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(735, MSG, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(736, MSG, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(737, MSG, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(738, MSG, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(739, MSG, SettingsAdvisorItem.SeverityEnum.INFO);
            _MkEntry(740, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(801, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(802, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(803, MSG, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(804, MSG, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(805, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(806, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(807, MSG, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(901, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(902, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(903, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(904, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(905, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ALERT);
            _MkEntry(906, MSG, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(907, GUI_FIXUP, SettingsAdvisorItem.SeverityEnum.WARNING);
            _MkEntry(1001, LOAD_FAIL, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(1002, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(1003, DISABLE_ENCODER, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(1004, MSG, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(1005, MSG, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(1006, MSG, SettingsAdvisorItem.SeverityEnum.ERROR);
            _MkEntry(1007, MSG, SettingsAdvisorItem.SeverityEnum.ERROR);
        }

        /// <summary>
        /// A message held until it can be handed to SettingsAdvisor or to the job's error list; in
        /// ValidateFile, Sticky chooses AddStickyNotice over AddNotice.
        /// </summary>
        struct QueuedSettingsAdvisorError
        {
            public SettingsAdvisorItem.SeverityEnum Severity;
            public int Code;
            public bool Sticky;
            public string Title;
            public string Details;

            public QueuedSettingsAdvisorError(SettingsAdvisorItem.SeverityEnum severity,
                                 int code, bool sticky, string title, string details)
            {
                Severity = severity;
                Code = code;
                Sticky = sticky;
                Title = title;
                Details = details;
            }
        }

        /// <summary>
        /// Walks the errors once: it builds the queued messages, decides load success from the
        /// LOAD_FAIL bits, appends each message's text to errors and updates the encoder-allowed
        /// flag. Initialize must have run first, because Actions is dereferenced without a null
        /// check.
        /// </summary>
        private static void ProcessSettingsAdvisorMessages(
                        List<EncoderControl.ValidationError> validationErrors,
                        out List<QueuedSettingsAdvisorError> SAMessages,
                        out bool loadedSuccessfully,
                        ref string errors)
        {
            SAMessages = new List<QueuedSettingsAdvisorError>();
            // Starts true and can only turn false, so one LOAD_FAIL code anywhere in the list
            // fails the load; an empty list loads and also re-enables encoding.
            loadedSuccessfully = true;
            bool causeFailToEncode = false;

            foreach (EncoderControl.ValidationError ve in validationErrors)
            {
                int code = ve.MessageID;
                SettingsAdvisorItem.SeverityEnum severity = ve.Severity;

                // filter messages
                if (_SuppressSA302 && code == 302)
                    continue;
                if (_SuppressSA303 && code == 303)
                    continue;
                if (_SupressSA502 && code == 502)
                    continue;

                // add unspecified messages to the dictionary
                if (!Actions.ContainsKey(code))
                {
                    // Unknown codes get action MSG and the reported severity, and they stay in
                    // Actions for later calls; the check that follows therefore always finds the
                    // code.
                    Actions[code] = new SettingsAdvisorError(code, MSG, ve.Severity);
                }

                // add specified Settings Advisor messages
                if (Actions.ContainsKey(code))
                {
                    SettingsAdvisorError errorInfo = Actions[code];

                    // Bit test: for code 201 the Action is LOAD_FAIL = 1 and 1 & 1 != 0, so the
                    // load is marked failed; for 308, 18 & 1 == 0, so it is not.
                    if ((errorInfo.Action & LOAD_FAIL) != 0)
                        loadedSuccessfully = false;

                    bool fixupRequested = (errorInfo.Action & GUI_FIXUP) != 0;

                    if ((errorInfo.Action & NO_MSG) == 0)
                    {
                        // A message is sticky when it is reported as ALERT or when its row has the
                        // GUI_FIXUP bit; e.g. 401 reported as WARNING is still sticky because its
                        // action is 16.
                        bool sticky = false;
                        string messageTitle = ve.Title;
                        string messageDetails = ve.Message;

                        // set up sticky messages
                        if (ve.Severity == SettingsAdvisorItem.SeverityEnum.ALERT || fixupRequested)
                            sticky = true;

                        // add message to move into SettingsAdvisor when it is available
                        SAMessages.Add(new QueuedSettingsAdvisorError(ve.Severity, ve.MessageID,
                                                sticky, messageTitle, messageDetails));
                    }

                    // Any message reported as ERROR blocks encoding for the whole batch; this uses
                    // the reported severity, not the severity stored in the table row.
                    if (severity == SettingsAdvisorItem.SeverityEnum.ERROR)
                        causeFailToEncode = true;
                }

                // regardless of Action, store error message
                if (errors != "")
                    errors += "\n";
                // A newline is added only when errors already holds text, so there is no leading
                // or trailing separator; suppressed codes left the loop through continue and never
                // reach this point.
                errors += ve.Message;
            }

            // Compared with the previous batch's result so listeners hear only transitions; the
            // handler is copied to a local first, so an unsubscribe between the null check and the
            // call cannot leave it null.
            if (ValidationDisallowsEncoder != causeFailToEncode)
            {
                ValidationDisallowsEncoder = causeFailToEncode;
                ValidationCanEncodeStateHandler handler = ValidationCanEncodeStateEvent;
                if (handler != null)
                    handler(!causeFailToEncode);
            }
        }

        // Must be called during initialization after SettingsAdvisor is created
        // and after TextBufferControl has been created.
        // Returns TRUE if job file loads successfully -- possibly with Settings Advisor messages
        // FALSE if job file required to be upgraded or has unrecoverable error
        public static bool ValidateBuffer(string xml, string filename, bool disableSticky, out string errors)
        {
            List<EncoderControl.ValidationError> validationErrors = null;
            bool loadedSuccessfully = true;
            // Reset so that the out text holds only this buffer's messages, joined with newlines
            // by ProcessSettingsAdvisorMessages.
            errors = "";

            validationErrors = EncoderControl.ValidateJobXml(xml, filename);

            List<QueuedSettingsAdvisorError> SAMessages;
            ProcessSettingsAdvisorMessages(validationErrors,
                                           out SAMessages,
                                           out loadedSuccessfully,
                                           ref errors);
            
            // Each queued message becomes one entry in the selected job's error list, and
            // DisplayError runs once per message.
            foreach (QueuedSettingsAdvisorError SAMessage in SAMessages)
            {
                string SAMessageForJM;
                // Loads the notice table on first use; if the file is missing, InitCNNotices
                // returns false, the table stays empty and the load is tried again for the next
                // message.
                if (CnNotices.Count == 0)
                {
                    string notice_file = Utils.RelativeToAbsolute(Program.BaseDirectory, ".\\\\resources\\\\settings_advisor_gui_chinese.ini");
                    Validation.InitCNNotices(notice_file);
                }

                SAMessageForJM = "";
                // Code 750 is skipped entirely, so nothing is added to the job's list for it.
                if (SAMessage.Code != 750)
                {

                // A translated notice gets a severity-specific prefix and a CRLF ending; INFO and
                // WARNING each have their own prefix, and every other severity, ALERT included,
                // shares the third.
                if (CnNotices.ContainsKey(SAMessage.Code))
                {
                    if (SAMessage.Severity == SettingsAdvisorItem.SeverityEnum.INFO)
                    {
                        SAMessageForJM = "信息：" + CnNotices[SAMessage.Code] + "\r\n";
                    }
                    else if (SAMessage.Severity == SettingsAdvisorItem.SeverityEnum.WARNING)
                    {
                        SAMessageForJM = "警告：" + CnNotices[SAMessage.Code] + "\r\n";
                    }
                    else
                    {
                        SAMessageForJM = "错误：" + CnNotices[SAMessage.Code] + "\r\n";
                    }
                }
                else
                {
                    // Codes without a translation fall back to the code and the title, e.g. code
                    // 704 with title T gives "704 T", with no line ending.
                    SAMessageForJM = SAMessage.Code + " " + SAMessage.Title;
                }
                JobFile.JobMan.jobMan.selectedJob.errorList.Add(SAMessageForJM);
                NewMainForm.DisplayError();
                }
            }
            // The result depends only on the LOAD_FAIL bits; the messages added above do not
            // affect it.
            return loadedSuccessfully;
        }

        /// <summary>
        /// Returns false without touching the table when the file does not exist; otherwise it
        /// reads every line and returns true.
        /// </summary>
        public static bool InitCNNotices(string filename)
        {
            if (!System.IO.File.Exists(filename))
            {
                return false;
            }

            System.IO.StreamReader sr = System.IO.File.OpenText(filename);
            string input = null;
            while ((input = sr.ReadLine()) != null)
            {
                // Each line must hold a decimal code, a full-width colon and the text, e.g.
                // "703：text" stores text under 703. Only the part between the first colon and any
                // second one is kept. A line without the colon, or with a non-numeric code,
                // throws, and so does a repeated code through Dictionary.Add.
                string[] line = input.Split('：');
                CnNotices.Add(System.Convert.ToInt32(line[0]), line[1]);
            }
            sr.Close();
            return true;
        }

        // Must be called during initialization after SettingsAdvisor is created
        public static bool ValidateFile(string filename, out bool upgradable, out string errors)
        {
            List<EncoderControl.ValidationError> validationErrors = null;
            bool loadedSuccessfully = true;
            errors = "";
            // upgradable can only become true when the load succeeds; it turns true when code 203
            // or 204 is among the queued messages.
            upgradable = false;

            validationErrors = EncoderControl.ValidateJobFile(filename);

            List<QueuedSettingsAdvisorError> SAMessages;
            ProcessSettingsAdvisorMessages(validationErrors, 
                                           out SAMessages,
                                           out loadedSuccessfully, 
                                           ref errors);
            // When the load fails, no notices are added, but errors still holds all the message
            // text and UpdateNotices still runs below.
            if (loadedSuccessfully)
            {
                foreach (QueuedSettingsAdvisorError SAMessage in SAMessages)
                {
                    if (SAMessage.Code == 203 || SAMessage.Code == 204)
                        upgradable = true;

                    // Sticky messages (ALERT or fixup) go through AddStickyNotice; all others go
                    // through AddNotice.
                    if (SAMessage.Sticky)
                        SettingsAdvisor.AddStickyNotice(SAMessage.Severity, SAMessage.Code, SAMessage.Title, SAMessage.Details);
                    else
                        SettingsAdvisor.AddNotice(SAMessage.Severity, SAMessage.Code, SAMessage.Title, SAMessage.Details);
                }
            }

            // Runs on both paths, so SettingsAdvisor refreshes after every file validation.
            SettingsAdvisor.UpdateNotices();

            return loadedSuccessfully;
        }

        /// <summary>
        /// For errors that arrive outside a load: every queued message is posted as sticky whatever
        /// its Sticky flag says, the load result and the error text are dropped, and the
        /// encoder-allowed flag is still updated by the shared processing.
        /// </summary>
        public static void HandleAsyncSettingsAdvisorMessage(List<EncoderControl.ValidationError> validationErrors)
        {
            string errors = "";
            bool loaded;
            List<QueuedSettingsAdvisorError> SAMessages;
            ProcessSettingsAdvisorMessages(validationErrors,
                                           out SAMessages,
                                           out loaded,
                                           ref errors);

            foreach (QueuedSettingsAdvisorError SAMessage in SAMessages)
            {
                SettingsAdvisor.AddStickyNotice(
                        SAMessage.Severity,
                        SAMessage.Code,
                        SAMessage.Title,
                        SAMessage.Details);
            }
        }

        /// <summary>
        /// Serialized text of the job that RevalidateCurrentJobFile validated last; an unchanged
        /// buffer is not validated again unless force is set.
        /// </summary>
        private static string LastJobfileContentsForValidation = "";
        public static void RevalidateCurrentJobFile(bool force)
        {
            // Nothing is validated while the encoder runs, and the cache is left as it was, so the
            // first call after encoding compares against the text from before encoding.
            if (EncoderControl.IsEncoderRunning())
                return;

            // The job is serialized in the validation format, and this same text is what gets
            // validated and cached.
            string currentTextBuffer = JobFile.JobMan.jobMan.selectedJob.Serialize(JobFile.Top.SerializeFormat.SDK_VALIDATE);

            string errors = "";

            if (LastJobfileContentsForValidation != currentTextBuffer || force)
            {
                // Cached before validating; the error text that ValidateBuffer produces is
                // discarded here.
                LastJobfileContentsForValidation = currentTextBuffer;
                ValidateBuffer(currentTextBuffer, JobFile.JobMan.jobMan.selectedJob.CurrentFile, true, out errors);
            }
        }

        /// <summary>
        /// LookupParOutputs, LookupOutput, LookupAudience and LookupStreams walk down the tree in
        /// this order: job.parOutputs, the Output with the matching Name, its Audiences, the
        /// Audience with the matching Name, and its Streams. On the first missing step each level
        /// appends one message to errors and returns null, so callers only need to test for null.
        /// </summary>
        static JobFile.XmlNode LookupParOutputs(JobFile.XmlNode rootNode, ref string errors)
        {
            JobFile.XmlNode parOutputsNode = rootNode.Find("job.parOutputs");
            if (parOutputsNode == null)
            {
                errors += "Cannot repair JobFile: no parOutputs element";
                return null;
            }
            return parOutputsNode;
        }

        static JobFile.XmlNode LookupOutput(JobFile.XmlNode rootNode, string outputName, ref string errors)
        {
            JobFile.XmlNode parOutputsNode = LookupParOutputs(rootNode, ref errors);
            if (parOutputsNode == null)
            {
                return null;
            }
            // Names compare exactly, case included, and the first Output with the name wins; a
            // node with no Name attribute reads as "".
            foreach (JobFile.XmlNode outputChild in parOutputsNode.GetMatchingChildren("Output"))
            {
                if (outputChild.GetAttributeString("", "Name", "") == outputName)
                {
                    return outputChild;
                }
            }
            // Messages are appended without separators, so several failures run together in
            // errors.
            errors += String.Format("Cannot repair JobFile: Output '{0}' not found", outputName);
            return null;
        }

        static JobFile.XmlNode LookupAudience(JobFile.XmlNode rootNode,
                                              string outputName,
                                              string audienceName,
                                              ref string errors)
        {
            JobFile.XmlNode outputNode = LookupOutput(rootNode, outputName, ref errors);
            if (outputNode == null)
            {
                return null;
            }
            JobFile.XmlNode audiencesNode = outputNode.Find("Audiences");
            if (audiencesNode == null)
            {
                errors += String.Format("Cannot repair JobFile: Output '{0}' has no Audiences tag", outputName);
                return null;
            }
            foreach (JobFile.XmlNode audienceChild in audiencesNode.GetMatchingChildren("Audience"))
            {
                if (audienceChild.GetAttributeString("", "Name", "") == audienceName)
                {
                    return audienceChild;
                }
            }
            errors += String.Format("Cannot repair JobFile: Audience '{0}' not found in output '{1}'", audienceName, outputName);
            return null;
        }

        static JobFile.XmlNode LookupStreams(JobFile.XmlNode rootNode,
                                             string outputName,
                                             string audienceName,
                                             ref string errors)
        {
            JobFile.XmlNode audienceNode = LookupAudience(rootNode, outputName, audienceName, ref errors);
            if (audienceNode == null)
            {
                return null;
            }
            JobFile.XmlNode streamsNode = audienceNode.Find("Streams");
            if (streamsNode == null)
            {
                errors += String.Format("Cannot repair JobFile: Streams tag not found in audience '{0}'", audienceName);
                return null;
            }
            return streamsNode;
        }

        /// <summary>
        /// Missing keys read as "", so callers cannot tell an absent parameter from one sent empty,
        /// and they treat both as missing.
        /// </summary>
        static string _Get(Dictionary<string, string> block, string key)
        {
            if (!block.ContainsKey(key))
            {
                return "";
            }
            return block[key];
        }

        /// <summary>
        /// Validates the buffer, gets the raw messages with their parameters, edits an XML tree for
        /// codes 703 and 711 and writes the tree back to xml; xml changes only when true is
        /// returned.
        /// </summary>
        public static bool FixValidationIssues(string filename, ref string xml, ref string errors)
        {
            // A buffer that fails to load is not repaired, and errors then holds the validation
            // text; this call has already added its messages to the selected job's error list.
            if (!ValidateBuffer(xml, filename, false, out errors))
            {
                return false;
            }

            // Get the SDK codes
            List<HelixProducerLib.SettingsAdvisorMessage> reports = EncoderControl.ValidateJobFileGetRawSDKErrors(
                                                                                        filename, xml,
                                                                                        ref errors);

            // Convenience data structure for manipulating the output
            JobFile.XmlNode tree = JobFile.XmlNode.CreateRootElement();
            // errors is an out argument of ParseFromString, so from here on it holds the parse
            // result instead of whatever the earlier calls wrote into it.
            tree.ParseFromString(xml, out errors);

            foreach (HelixProducerLib.SettingsAdvisorMessage m in reports)
            {
                // Store data in a normalized convenience structure
                Dictionary<string, string> block = new Dictionary<string, string>();
                // Parameters are flattened into a name-to-value map; a repeated name keeps its
                // last value.
                if (m.Param != null)
                {
                    foreach (HelixProducerLib.NameValuePair tup in m.Param)
                    {
                        block[tup.Name] = tup.Value;
                    }
                }

                // Only 703 and 711 change the tree; the other listed codes and any unlisted code
                // leave it untouched.
                switch (m.MessageID)
                {
                    case 703: /* RCNotInListError */
                        string outputName = _Get(block, "OutputName"),
                               audienceName = _Get(block, "AudienceName");
                        // Any failure returns before xml is reassigned, so edits already made to
                        // the tree for earlier messages are discarded.
                        if (outputName == "" || audienceName == "")
                        {
                            errors += "Cannot repair JobFile: Required parameter not present";
                            return false;
                        }
                        JobFile.XmlNode streamsNode = LookupStreams(tree, outputName, audienceName, ref errors);
                        if (streamsNode == null)
                        {
                            return false;
                        }
                        foreach (JobFile.XmlNode streamNode in streamsNode.GetMatchingChildren("Stream"))
                        {
                            string avgBR = streamNode.GetAttributeString("", "AvgBitrate", "");
                            string maxBR = streamNode.GetAttributeString("", "MaxBitrate", "");
                            // NumberStyles.None accepts digits only, so a sign, spaces or
                            // separators make TryParse fail, which leaves the value at 0.
                            System.Globalization.NumberStyles ns = System.Globalization.NumberStyles.None;
                            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.InvariantCulture;
                            int avgBitrate, maxBitrate;
                            int.TryParse(avgBR, ns, ci, out avgBitrate);
                            int.TryParse(maxBR, ns, ci, out maxBitrate);
                            // The average is clamped to the maximum only for VBR video streams,
                            // with type and method compared case-insensitively; e.g. AvgBitrate
                            // 500000 and MaxBitrate 450000 gives AvgBitrate "450000", the raw
                            // MaxBitrate text.
                            if (streamNode.GetAttributeString("", "xsi:type", "").ToLowerInvariant() == "videostream" &&
                                streamNode.GetAttributeString("", "RateControlMethod", "").ToLowerInvariant().Contains("vbr") &&
                                avgBitrate > maxBitrate)
                            {
                                streamNode.SetAttributeString("", "AvgBitrate", maxBR);
                            }
                        }
                        break;
                    case 704: /* UserPassInvalidError */
                        break;
                    case 705: /* URLInvalidError */
                        break;
                    case 706: /* NotInListError */
                        break;
                    case 707: /* RatioInvalidError: */
                        break;
                    case 708: /* AvailablityInvalidError */
                        break;
                    case 709: /* Hints not enabledError */
                        break;
                    case 710: /* KeyframesTooLargeError */
                        break;
                    case 711: /* AudioCodecNotInListError */
                        string outputName2 = _Get(block, "OutputName"),
                               audienceName2 = _Get(block, "AudienceName"),
                               audioCodecName = _Get(block, "AudioCodecName"),
                               newAudioCodecName = _Get(block, "NewAudioCodecName");
                        // Code 711 needs all four parameters, and any empty one stops the whole
                        // repair.
                        if (outputName2 == "" || audienceName2 == "" || audioCodecName == "" || newAudioCodecName == "")
                        {
                            errors += "Cannot repair JobFile: Required parameter not present";
                            return false;
                        }
                        JobFile.XmlNode streamsNode2 = LookupStreams(tree, outputName2, audienceName2, ref errors);
                        if (streamsNode2 == null)
                        {
                            return false;
                        }
                        foreach (JobFile.XmlNode streamNode in streamsNode2.GetMatchingChildren("Stream"))
                        {
                            // Every stream in the audience whose CodecName matches exactly, case
                            // included, is switched to the new codec name.
                            if (streamNode.GetAttributeString("", "CodecName", "") == audioCodecName)
                            {
                                streamNode.SetAttributeString("", "CodecName", newAudioCodecName);
                            }
                        }
                        break;
                    case 712: /* AttribTooLongError */
                        break;
                    case 713: /* LanguageCodeError */
                        break;
                    case 714: /* MetaInfoElementInvalid */
                        break;
                    case 715: /* AudFileEncodingError */
                        break;
                    case 716: /*VideoFileEncodingError */
                        break;
                    case 717: /*MetaInfoTooLongError */
                        break;
                    case 718: /*MetaInfoNotRecornedgError */
                        break;
                    case 805: /*CrossfadeLessThanMinimumError */
                        break;
                    case 806: /* CrossfadeLessThanPreviousCrossfadeError */
                        break;
                }
            }
            // Serializes the edited tree, and this replaces xml even when no message changed
            // anything.
            xml = tree.GenerateXML(false);
            return true;
        }
    }
}
