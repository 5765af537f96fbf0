/*
 * Holds the input side of an encoder job: one active input source, chosen from several kinds, plus
 * eight named prefilters and a list for any others. CurrentInputType maps the active input object
 * to an enum value. Setting it stashes the old input in InputDefaults, then restores or creates an
 * input of the requested kind. DeserializeFromTree reads inputs and their prefilters from the job
 * XML, gating some kinds on SKU flags, and SerializeToTree writes the active input and its
 * prefilters back. ReadyToEncode checks the active input's required fields before an encode may
 * start.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using static lannera.EncoderControl;

namespace JobFile
{
    public class InputSection
    {
        /// <summary>
        /// Kinds of input the section can switch between; the CurrentInputType getter never returns
        /// BatchFileInput, because it has no type test for it.
        /// </summary>
        public enum InputTypeEnum
        {
            FileInput,
            CaptureInput,
            NetworkMPTSInput,
            NetworkMulticastMPTSInput,
            NetworkRTSPInput,
            NetworkSDPInput,
            NetworkRTSPAnnounceInput,
            NetworkSAPInput,
            BatchFileInput,
        }

        /// <summary>
        /// Owning job object, handed to every prefilter this class constructs, both here and during
        /// deserialization.
        /// </summary>
        private Top Owner;

        /// <summary>
        /// One instance per known prefilter kind, created in the constructor and replaced when a
        /// matching Prefilter node is deserialized.
        /// </summary>
        public InputCroppingPrefilter       InputCroppingPrefilter;
        public DeinterlacePrefilter         DeinterlacePrefilter;
        public VideoNoiseReductionPrefilter VideoNoiseReductionPrefilter;
        public AudioGainPrefilter           AudioGainPrefilter;
        public AudioDelayCompPrefilter      AudioDelayCompPrefilter;
        public VideoResizePrefilter         VideoResizePrefilter;
        public BlackLevelPrefilter          BlackLevelPrefilter;
        public VideoLogoOverlayPrefilter    VideoLogoOverlayPrefilter;

        /// <summary>
        /// Gives each of the eight prefilter fields a fresh instance bound to the owner, so none of
        /// them is null after construction.
        /// </summary>
        public InputSection(Top owner)
        {
            Owner                       = owner;
            this.InputCroppingPrefilter       = new InputCroppingPrefilter(Owner);
            this.DeinterlacePrefilter         = new DeinterlacePrefilter(Owner);
            this.VideoNoiseReductionPrefilter = new VideoNoiseReductionPrefilter(Owner);
            this.AudioGainPrefilter           = new AudioGainPrefilter(Owner);
            this.AudioDelayCompPrefilter      = new AudioDelayCompPrefilter(Owner);
            this.VideoResizePrefilter         = new VideoResizePrefilter(Owner);
            this.BlackLevelPrefilter          = new BlackLevelPrefilter(Owner);
            this.VideoLogoOverlayPrefilter    = new VideoLogoOverlayPrefilter(Owner);
        }

        // Current InputType (only one can be selected)
        public InputTypeEnum CurrentInputType {
            // Derives the enum purely from the runtime type of CurrentInput, so it always agrees
            // with whatever object is installed.
            get {
                bool    isFileInput                 = CurrentInput is FileInput;
                bool    isCaptureInput              = CurrentInput is CaptureInput;
                bool    isNetworkMPTSInput          = CurrentInput is NetworkMPTSInput;
                bool    isNetworkMulticastMPTSInput = CurrentInput is NetworkMulticastMPTSInput;
                bool    isNetworkSDPInput           = CurrentInput is NetworkSDPInput;
                bool    isNetworkRTSPAnnounceInput  = CurrentInput is NetworkRTSPAnnounceInput;
                bool    isNetworkSAPInput           = CurrentInput is NetworkSAPInput;
                bool    isNetworkRTSPInput          = CurrentInput is NetworkRTSPInput;

                // Checked in this fixed order, and the first match wins; RTSP is tested before
                // SDP, RTSPAnnounce and SAP.
                if (isFileInput) return InputTypeEnum.FileInput;
                if (isCaptureInput) return InputTypeEnum.CaptureInput;
                if (isNetworkMPTSInput) return InputTypeEnum.NetworkMPTSInput;
                if (isNetworkMulticastMPTSInput) return InputTypeEnum.NetworkMulticastMPTSInput;
                if (isNetworkRTSPInput) return InputTypeEnum.NetworkRTSPInput;
                if (isNetworkSDPInput) return InputTypeEnum.NetworkSDPInput;
                if (isNetworkRTSPAnnounceInput) return InputTypeEnum.NetworkRTSPAnnounceInput;
                if (isNetworkSAPInput) return InputTypeEnum.NetworkSAPInput;
                // Any unrecognised input type, and a null CurrentInput, are reported as FileInput.
                return InputTypeEnum.FileInput;
            }
            set {
                // Saves the outgoing input under its own kind before switching. Example: with a
                // FileInput active, setting CaptureInput stores the file input in InputDefaults.
                // Setting FileInput later restores that same object, with its filename, instead of
                // a blank one.
                InputDefaults[CurrentInputType] = CurrentInput;

                // Only network kinds and BatchFileInput update LastKnownNetworkInputType; file and
                // capture selections leave it as it was.
                switch (value) {
                    case InputTypeEnum.NetworkMPTSInput:
                    case InputTypeEnum.NetworkMulticastMPTSInput:
                    case InputTypeEnum.NetworkRTSPInput:
                    case InputTypeEnum.NetworkSDPInput:
                    case InputTypeEnum.NetworkRTSPAnnounceInput:
                    case InputTypeEnum.NetworkSAPInput:
                    case InputTypeEnum.BatchFileInput:
                        LastKnownNetworkInputType = value;
                        break;
                }

                // A previously stashed input of the requested kind takes precedence over creating
                // a new one.
                if (InputDefaults.ContainsKey(value)) {
                    CurrentInput = InputDefaults[value];
                } else {
                    // First visit to a kind builds a default instance. BatchFileInput has no case
                    // here, so if nothing is stashed for it, CurrentInput stays unchanged.
                    switch (value) {
                        case InputTypeEnum.FileInput:
                            CurrentInput = new FileInput();
                            break;
                        case InputTypeEnum.CaptureInput:
                            CurrentInput = new CaptureInput();
                            break;
                        case InputTypeEnum.NetworkRTSPAnnounceInput:
                            CurrentInput = new NetworkRTSPAnnounceInput();
                            break;
                        case InputTypeEnum.NetworkSAPInput:
                            CurrentInput = new NetworkSAPInput();
                            break;
                        case InputTypeEnum.NetworkRTSPInput:
                            CurrentInput = new NetworkRTSPInput();
                            break;
                        case InputTypeEnum.NetworkSDPInput:
                            CurrentInput = new NetworkSDPInput();
                            break;
                        case InputTypeEnum.NetworkMPTSInput:
                            CurrentInput = new NetworkMPTSInput();
                            break;
                        case InputTypeEnum.NetworkMulticastMPTSInput:
                            CurrentInput = new NetworkMulticastMPTSInput();
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Last network or batch kind that was selected through the CurrentInputType setter; starts
        /// as NetworkMPTSInput.
        /// </summary>
        public InputTypeEnum                    LastKnownNetworkInputType = InputTypeEnum.NetworkMPTSInput;
        /// <summary>
        /// Per-kind cache of inputs that were active before a switch, filled only by the
        /// CurrentInputType setter.
        /// </summary>
        public Dictionary<InputTypeEnum, Input> InputDefaults             = new Dictionary<InputTypeEnum, Input>();

        public FileInput    FileInputDefault    = new FileInput();
        public CaptureInput CaptureInputDefault = new CaptureInput();

        /// <summary>
        /// The active input; starts as an empty FileInput, so CurrentInputType reports FileInput on
        /// a new section.
        /// </summary>
        public Input CurrentInput = new FileInput();

        /// <summary>
        /// Extra prefilters beyond the eight named fields, kept in JobFileOrder by
        /// SerializePrefilters.
        /// </summary>
        public List<Prefilter> Prefilters = new List<Prefilter>();

        /// <summary>
        /// Returns null unless the active input is a FileInput.
        /// </summary>
        public FileInput GetFileInput()
        {
            return CurrentInput as FileInput;
        }

        /// <summary>
        /// Returns null unless the active input is a CaptureInput.
        /// </summary>
        public CaptureInput GetCaptureInput()
        {
            return CurrentInput as CaptureInput;
        }

        /// <summary>
        /// Passes the same props object first to the active input and then to the cropping
        /// prefilter.
        /// </summary>
        public void ToInputResolutionConstraints(InputProperties props)
        {
            CurrentInput.ToInputResolutionConstraints(props);
            InputCroppingPrefilter.ToInputResolutionConstraints(props);
        }

        /// <summary>
        /// Returns false on the first input or prefilter that fails to parse, and also on an
        /// unknown input type. Inputs already applied by then stay in place. A missing ParInputs
        /// node is not an error and leaves the current state untouched.
        /// </summary>
        public bool DeserializeFromTree(XmlNode rootNode)
        {
            XmlNode parInputsNode = rootNode.Find("Job.ParInputs");
            if (parInputsNode != null) {
                // Each Input child is processed in document order, so when several parse, the last
                // one ends up as CurrentInput.
                foreach (XmlNode inputNode in parInputsNode.GetMatchingChildren("Input")) {
                    // A node with no type attribute reads as "unknown", which falls to the default
                    // case and fails the whole load.
                    string inputType = inputNode.GetAttributeString("", "xsi:type", "unknown");
                    // Type names are matched case-insensitively; only file, capture, MPTS,
                    // multicast MPTS and RTSP inputs are read here.
                    switch (inputType.ToLowerInvariant()) {
                        case "avfileinput":
                            FileInput fileInput = new FileInput();
                            if (!fileInput.DeserializeFromTree(inputNode)) return false;
                            CurrentInput = fileInput;
                            break;
                        case "captureinput":
                            CaptureInput captureInput = new CaptureInput();
                            if (!captureInput.DeserializeFromTree(inputNode)) return false;
                            CurrentInput = captureInput;
                            break;
                        case "networkmptsinput":
                            // When the SKU flags disallow this input, a license error is recorded
                            // and the load continues. CurrentInput is left as it was, and the
                            // node's prefilters are still read.
                            if (lannera.SKU.EnableIPIngestGUI && lannera.SKU.EnableTSInput) {
                                NetworkMPTSInput networkMPTSInput = new NetworkMPTSInput();
                                if (!networkMPTSInput.DeserializeFromTree(inputNode)) return false;
                                CurrentInput = networkMPTSInput;
                            }
                            else
                                Top.RecordLicenseError("Network MPEG2 TS Input");
                            break;
                        case "networkmulticastmptsinput":
                            if (lannera.SKU.EnableIPIngestGUI && lannera.SKU.EnableTSInput) {
                                NetworkMulticastMPTSInput networkMulticastMPTSInput = new NetworkMulticastMPTSInput();
                                if (!networkMulticastMPTSInput.DeserializeFromTree(inputNode)) return false;
                                CurrentInput = networkMulticastMPTSInput;
                            }
                            else
                                Top.RecordLicenseError("Network MPEG2 Multicast Input");
                            break;
                        case "networkrtspinput":
                            if (lannera.SKU.EnableIPIngestGUI && lannera.SKU.EnableRTSPInput) {
                                NetworkRTSPInput networkRTSPInput = new NetworkRTSPInput();
                                if (!networkRTSPInput.DeserializeFromTree(inputNode)) return false;
                                CurrentInput = networkRTSPInput;
                            }
                            else
                                Top.RecordLicenseError("Network RTSP Input");
                            break;
                        default:
                            return false;
                    }
                    // Prefilters are read for every accepted input node, including ones skipped
                    // for licensing.
                    if (!DeserializePrefilters(inputNode)) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when there is no Prefilters node. It returns false only when a recognised
        /// prefilter fails its own deserialization.
        /// </summary>
        private bool DeserializePrefilters(XmlNode inputNode)
        {
            XmlNode prefiltersNode = inputNode.Find("Prefilters");
            if (prefiltersNode == null) return true;

            foreach (XmlNode prefilterNode in prefiltersNode.GetMatchingChildren("Prefilter")) {
                // An empty default type matches no case, so a prefilter without a type attribute
                // is skipped silently.
                string prefilterType = prefilterNode.GetAttributeString("", "xsi:type", "");

                // Unknown type names leave pre null, and the node is ignored rather than treated
                // as an error.
                Prefilter pre = null;
                switch (prefilterType.ToLowerInvariant()) {
                    case "videoinputcroppingprefilter":
                        pre = new InputCroppingPrefilter(Owner);
                        break;
                    case "videodeinterlaceprefilter":
                        pre = new DeinterlacePrefilter(Owner);
                        break;
                    case "videonoisereductionprefilter":
                        pre = new VideoNoiseReductionPrefilter(Owner);
                        break;
                    case "videoresizeprefilter":
                        pre = new VideoResizePrefilter(Owner);
                        break;
                    case "videoblacklevelprefilter":
                        pre = new BlackLevelPrefilter(Owner);
                        break;
                    case "audiogainprefilter":
                        pre = new AudioGainPrefilter(Owner);
                        break;
                    case "audiodelaycompprefilter":
                        pre = new AudioDelayCompPrefilter(Owner);
                        break;
                    case "videologooverlayprefilter":
                        pre = new VideoLogoOverlayPrefilter(Owner);
                        break;
                }
                // Each recognised prefilter parses its own node before it replaces anything, so a
                // failed parse leaves the existing field intact.
                if (pre != null) {
                    if (!pre.DeserializeFromTree(prefilterNode)) return false;
                }

                InputCroppingPrefilter        crop      = pre as InputCroppingPrefilter;
                DeinterlacePrefilter          deint     = pre as DeinterlacePrefilter;
                VideoNoiseReductionPrefilter  noise     = pre as VideoNoiseReductionPrefilter;
                AudioGainPrefilter            gain      = pre as AudioGainPrefilter;
                AudioDelayCompPrefilter       delay     = pre as AudioDelayCompPrefilter;
                VideoResizePrefilter          resize    = pre as VideoResizePrefilter;
                BlackLevelPrefilter           black     = pre as BlackLevelPrefilter;
                VideoLogoOverlayPrefilter     logo      = pre as VideoLogoOverlayPrefilter;

                // A parsed prefilter replaces the matching named field outright. If two nodes
                // share a type, the later one wins.
                if (crop != null) {
                    this.InputCroppingPrefilter = crop;
                } else if (deint != null) {
                    this.DeinterlacePrefilter = deint;
                } else if (noise != null) {
                    this.VideoNoiseReductionPrefilter = noise;
                } else if (gain != null) {
                    this.AudioGainPrefilter = gain;
                } else if (delay != null) {
                    this.AudioDelayCompPrefilter = delay;
                } else if (resize != null) {
                    this.VideoResizePrefilter = resize;
                } else if (black != null) {
                    this.BlackLevelPrefilter = black;
                } else if (logo != null) {
                    this.VideoLogoOverlayPrefilter = logo;
                } else if (pre != null) {
                    Prefilters.Add(pre);
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the Prefilters node under the given input node, or removes the node entirely when
        /// no prefilter is enabled.
        /// </summary>
        private void SerializePrefilters(XmlNode inputNode, Top.SerializeFormat format)
        {
            // Sorts the extra list in place by JobFileOrder so the extras are written in that
            // order.
            Prefilters.Sort((a, b) => a.JobFileOrder.CompareTo(b.JobFileOrder));
            XmlNode prefiltersNode = inputNode.FindOrCreate("Prefilters");
            // Counts enabled prefilters across the eight named fields and the extra list. Example:
            // only AudioGain enabled gives 1, so the node is rebuilt; none enabled gives 0, so it
            // is removed.
            int activePrefilterCount = 0;
            if (InputCroppingPrefilter.Enabled) activePrefilterCount++;
            if (DeinterlacePrefilter.Enabled) activePrefilterCount++;
            if (VideoNoiseReductionPrefilter.Enabled) activePrefilterCount++;
            if (AudioGainPrefilter.Enabled) activePrefilterCount++;
            if (AudioDelayCompPrefilter.Enabled) activePrefilterCount++;
            if (VideoResizePrefilter.Enabled) activePrefilterCount++;
            if (BlackLevelPrefilter.Enabled) activePrefilterCount++;
            if (VideoLogoOverlayPrefilter.Enabled) activePrefilterCount++;
            foreach (Prefilter pre in Prefilters) {
                if (pre.Enabled) activePrefilterCount++;
            }
            if (activePrefilterCount == 0) {
                // No enabled Prefilters
                prefiltersNode.Remove();
            } else {
                // Clears old children first so that repeated serialization does not duplicate
                // entries. Then all eight named prefilters are written in this fixed order,
                // followed by the sorted extras.
                prefiltersNode.RemoveChildren();
                BlackLevelPrefilter.SerializeToTree(prefiltersNode, format);
                DeinterlacePrefilter.SerializeToTree(prefiltersNode, format);
                VideoNoiseReductionPrefilter.SerializeToTree(prefiltersNode, format);
                InputCroppingPrefilter.SerializeToTree(prefiltersNode, format);
                VideoResizePrefilter.SerializeToTree(prefiltersNode, format);
                AudioGainPrefilter.SerializeToTree(prefiltersNode, format);
                AudioDelayCompPrefilter.SerializeToTree(prefiltersNode, format);
                VideoLogoOverlayPrefilter.SerializeToTree(prefiltersNode, format);
                foreach (Prefilter pre in Prefilters) pre.SerializeToTree(prefiltersNode, format);
            }
        }

        /// <summary>
        /// Rebuilds ParInputs under the job node, holding only the active input and its prefilters.
        /// </summary>
        public void SerializeToTree(XmlNode jobNode, Top.SerializeFormat format)
        {
            XmlNode parInputsNode = jobNode.FindOrCreate("ParInputs");
            // Clearing first drops any previously written inputs, so only one input node remains.
            parInputsNode.RemoveChildren();
            if (CurrentInput != null) {
                // Prefilters are written only when the input returns the node it created; a null
                // result leaves the input without prefilters.
                XmlNode thisInputNode = CurrentInput.SerializeToTree(parInputsNode);
                if (thisInputNode != null) {
                    SerializePrefilters(thisInputNode, format);
                }
            }
        }

        /// <summary>
        /// Returns false when there is no active input, or when the active input's required fields
        /// match any of the rejected values below. Kinds with no check here always pass.
        /// </summary>
        public bool ReadyToEncode()
        {
            if (CurrentInput == null) {
                return false;
            }
            FileInput fileInput = CurrentInput as FileInput;
            CaptureInput captureInput = CurrentInput as CaptureInput;
            NetworkMPTSInput networkMPTSInput = CurrentInput as NetworkMPTSInput;
            NetworkMulticastMPTSInput networkMulticastMPTSInput = CurrentInput as NetworkMulticastMPTSInput;
            NetworkRTSPAnnounceInput networkRTSPAnnounceInput = CurrentInput as NetworkRTSPAnnounceInput;
            NetworkRTSPInput networkRTSPInput = CurrentInput as NetworkRTSPInput;
            NetworkSAPInput networkSAPInput = CurrentInput as NetworkSAPInput;
            NetworkSDPInput networkSDPInput = CurrentInput as NetworkSDPInput;

            // A file input needs a non-empty filename.
            if (fileInput != null && fileInput.Filename == "") {
                return false;
            }
            // A capture input fails only when both the audio and video device indexes are -1; one
            // selected device is enough.
            if (captureInput != null && captureInput.AudioDeviceIndex == -1 && captureInput.VideoDeviceIndex == -1) {
                return false;
            }
            if (networkSDPInput != null && networkSDPInput.SDPFilename == "") {
                return false;
            }
            if (networkSAPInput != null) {
                if (networkSAPInput.Streamname == "" || networkSAPInput.SAPAnnounceAddress == "224.2.127.254") {
                    return false;
                }
            }
            if (networkRTSPInput != null) {
                // Rejected when the stream name is empty or the address is the literal
                // "SERVER_ADDRESS".
                if (networkRTSPInput.Streamname == "" || networkRTSPInput.Address == "SERVER_ADDRESS") {
                    return false;
                }
            }
            if (networkRTSPAnnounceInput != null) {
                if (networkRTSPAnnounceInput.ListenAddress == "" || networkRTSPAnnounceInput.Streamname == "") {
                    return false;
                }
            }
            if (networkMulticastMPTSInput != null) {
                if (networkMulticastMPTSInput.MulticastAddress == "225.2.2.2" || networkMulticastMPTSInput.MulticastPort == 5050) {
                    return false;
                }
            }
            if (networkMPTSInput != null) {
                // Rejected if the listen address is "address" or the port is 5050.
                if (networkMPTSInput.ListenAddress == "address" || networkMPTSInput.Port == 5050) {
                    return false;
                }
            }
            return true;
        }
    }
}
