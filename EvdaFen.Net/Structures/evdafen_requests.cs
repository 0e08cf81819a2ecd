/*
 * Declares value-type structs whose field order and marshalling attributes set the memory layout
 * exchanged with native code; most implement IEvdaFenRequest. Text fields are fixed-size inline
 * character arrays via ByValTStr, so the marshaller cuts longer strings.
 * EvdaFenRequestParticipants instead keeps raw UTF-16 buffers and a count, and decodes them itself
 * in GetParticipants. Because structs default to sequential layout, reordering, adding or resizing
 * fields changes the native layout.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
  public struct EvdaFenRequestGetMuted : IEvdaFenRequest
  {
    public DalmevelBool isMuted;
  };

  public struct EvdaFenRequestGetNumParticipants : IEvdaFenRequest
  {
    public uint numParticipants;
  };

  public struct EvdaFenRequestGetParticipantNameAt : IEvdaFenRequest
  {
    public uint index;
    public DalmevelBool result;
    /// <summary>
    /// ByValTStr reserves one of the SizeConst slots for the terminating NUL, so at most 127
    /// characters fit here.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
    public string name;
  };

  public struct EvdaFenRequestGetPid : IEvdaFenRequest
  {
    /// <summary>
    /// With SizeConst 129, at most 128 characters are kept.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
    public string PID;
  };

  public struct EvdaFenRequestInvitingUser : IEvdaFenRequest
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string InvitingUser;
  }

  public struct EvdaFenRequestMediaInfo : IEvdaFenRequest
  {
    public uint numIFrames;
    public uint numFirs;
    public uint numNacks;
    public uint mediaRTT;
  }

  /// <summary>
  /// This struct is also embedded by value in EvdaFenRequestParticipantDetailsAt, so changing its
  /// fields also changes that struct's layout.
  /// </summary>
  public struct EvdaFenRequestParticipantDetails : IEvdaFenRequest
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
    public string uri;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
    public string name;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
    public string participantID;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]
    public string entityID;
    public EvdaFenParticipantType participantType;
    public EvdaFenParticipantRole participantRole;
    public DalmevelBool isVideoBlocked;
    public DalmevelBool isAudioBlocked;
    public DalmevelBool isShareBlocked;
  }

  public struct EvdaFenRequestParticipantDetailsAt : IEvdaFenRequest
  {
    public uint index;
    /// <summary>
    /// Stored inline right after index, not as a pointer.
    /// </summary>
    public EvdaFenRequestParticipantDetails details;
  }

  public struct EvdaFenRequestParticipantStatisticsList : IEvdaFenRequest
  {
    public uint startIndex;
    public uint numParticipants;
    /// <summary>
    /// Marshalled as exactly 128 inline elements, whatever numParticipants holds.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public EvdaFenParticipantStatistics[] statistics;
  }

  /// <summary>
  /// Unicode CharSet matches the UTF-16 content of the two inline buffers below.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
  public struct EvdaFenRequestParticipants : IEvdaFenRequest
  {
    //! UTF-16 buffer containing participant names
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    [UnsafeValueTypeAttribute]
    public unsafe struct NameBuffer
    {
        /// <summary>
        /// The size is given in bytes (768 UTF-16 units, 1536 bytes); GetParticipants reads it back
        /// as 768 chars.
        /// </summary>
        public fixed byte FixedElementField[768*sizeof(ushort)];
    }

    /// <summary>
    /// Private, so callers read names only through GetParticipants.
    /// </summary>
    private EvdaFenRequestParticipants.NameBuffer Name;

    //! UTF-16 buffer containing participant URIs
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    [UnsafeValueTypeAttribute]
    public unsafe struct UriBuffer
    {
        /// <summary>
        /// 3084 UTF-16 units, 6168 bytes.
        /// </summary>
        public fixed byte FixedElementField[3084* sizeof(ushort)];
    }

    private EvdaFenRequestParticipants.UriBuffer URI;

    //! Number of participants in the conference
    private uint numberParticipants;

    public DalmevelBool haveDockedContentsShare;
    public DalmevelBool haveFloatingContentsShare;

    /// <summary>
    /// Reads numberParticipants entries; names and URIs each follow one another in their buffer,
    /// every one ended by a NUL.
    /// </summary>
    public unsafe Participant[] GetParticipants()
    {
        var participants = new System.Collections.Generic.List<Participant>();
        // fixed pins both buffers so the char pointers stay valid for the whole loop.
        fixed (byte* names = Name.FixedElementField, uris = URI.FixedElementField)
        {
            // End pointers are counted in chars, so name + 768 is exactly the end of the 1536-byte
            // buffer.
            char* name = (char*) names, nameEnd = name + 768;
            char* uri = (char*) uris, uriEnd = uri + 3084;
            // Stops at whichever comes first: the count, or either pointer reaching its buffer
            // end. With numberParticipants 0 the result is empty; with names "Ann\0Bob\0" and
            // count 2, the pointer goes 0 to 4 to 8 and two entries come out.
            while (participants.Count < numberParticipants && name < nameEnd && uri < uriEnd)
            {
                // Names and URIs are paired only by position, so the nth name goes with the nth
                // URI.
                var participant = new Participant { Name = ReadString(ref name, nameEnd), URI = ReadString(ref uri, uriEnd) };
                participants.Add(participant);
            }
        }
        return participants.ToArray();
    }

    private static unsafe string ReadString(ref char* p, char* end)
    {
        var start = p;
        while (p < end && *p != '\0') p++;
        // Length is the pointer distance, so a string without a NUL before end is cut at end; a
        // NUL right at the start yields an empty string.
        var s = new string(start, 0, (int) (p - start));
        // Steps past the NUL; at end this leaves p one past end, which the caller's p < end check
        // stops before any read.
        p++;
        return s;
    }
  };

  public struct EvdaFenRequestSecureConnection : IEvdaFenRequest
  {
    public uint secureConnectionState;
    /// <summary>
    /// At most 384 characters fit.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 385)]
    public string verifyCertPortalAcct;
  }

  public struct EvdaFenRequestSessionDisplayInfo : IEvdaFenRequest
  {
    public EvdaFenSessionDisplayContext sessionDisplayContext;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 382)]
    public string sessionDisplayText;
  }

  public struct EvdaFenRequestSessionDalmevelRouter : IEvdaFenRequest
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
    public string routerAddress;
  }

  public struct EvdaFenRequestSetBackground : IEvdaFenRequest
  {
    /// <summary>
    /// Public so callers can set it; it is marshalled into the native
    /// layout.
    /// </summary>
    public DalmevelBool willBackground;
  };

  public struct EvdaFenRequestSetBorder : IEvdaFenRequest
  {
    public DalmevelBool showBorder;
  }

  public struct EvdaFenRequestSetLabel : IEvdaFenRequest
  {
    public EvdaFenLabelType labelID;
    /// <summary>
    /// At most 32 characters of label text fit.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
    public string labelText;
  }

  /// <summary>
  /// Same field layout as DalmevelRect, so the two match in memory.
  /// </summary>
  public struct EvdaFenRequestSetLayoutRect : IEvdaFenRequest
  {
    public uint xPos;
    public uint yPos;
    public uint width;
    public uint height;
  }

  public struct EvdaFenRequestSetLogLevelsAndCategories : IEvdaFenRequest
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 201)]
    public string levelsAndCategories;
  };

  public struct EvdaFenRequestSetRenderingMode : IEvdaFenRequest
  {
    public EvdaFenRenderingMode mode;
  }

  public struct EvdaFenRequestVolume : IEvdaFenRequest
  {
    public uint volume;
  };

  public struct EvdaFenRequestWebProxySetUsernamePassword : IEvdaFenRequest
  {
    public DalmevelBool isSaved;
    /// <summary>
    /// Each credential field keeps at most 63 characters.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string webProxyUsername;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    public string webProxyPassword;
  };

  public struct EvdaFenRequestWebProxySettingValid : IEvdaFenRequest
  {
    public DalmevelBool isConfigComplete;
  }

  /// <summary>
  /// Has no IEvdaFenRequest, unlike the request structs above.
  /// </summary>
  public struct EvdaFenRoomMode
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
    public string roomURL;
    public DalmevelBool isRoomLocked;
    public DalmevelBool hasPIN;
    /// <summary>
    /// Both PIN fields keep at most 16 characters.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
    public string roomPIN;
    public DalmevelBool hasModeratorPIN;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
    public string moderatorPIN;
  }

  public struct EvdaFenScreenInfo
  {
    public uint xDpi;
    public uint yDpi;
    public DalmevelBool isPrimary;
  }

  public struct DalmevelInt : IEvdaFenRequest
  {
    public int Value;
  };

  public struct DalmevelRect:IEvdaFenRequest
  {
    public uint xPos;
    public uint yPos;
    public uint width;
    public uint height;
  }

  public struct DalmevelUint:IEvdaFenRequest
  {
    public uint Value;
  };
}
