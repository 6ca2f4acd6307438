/*
 * Holds one firmware kind, set either directly from the enum or from an integer code that is
 * mapped to a kind.
 */
namespace CalteRio.Info
{
	public class FirmwareInfo
	{
		public Utility.Util.FirmwareKind   Kind;

		public FirmwareInfo( Utility.Util.FirmwareKind kind )
		{
			Kind = kind;
		}

		/// <summary>
		/// Codes 0 through 8 map in order to the kinds below, so 5 gives
		/// STMicroWaterHeaterWireless. Any other code, negative or above 8, matches no branch and
		/// leaves Kind at the enum's zero-valued default.
		/// </summary>
		public FirmwareInfo( int kind )
		{
			if( kind == 0 )
				Kind = Utility.Util.FirmwareKind.GainspanProtocolVersion1;
			else if( kind == 1 )
				Kind = Utility.Util.FirmwareKind.GainspanProtocolVersion2;
			else if( kind == 2 )
				Kind = Utility.Util.FirmwareKind.STMicroAirconWired;
			else if( kind == 3 )
				Kind = Utility.Util.FirmwareKind.STMicroAirconWireless;
			else if( kind == 4 )
				Kind = Utility.Util.FirmwareKind.STMicroWaterHeaterWired;
			else if( kind == 5 )
				Kind = Utility.Util.FirmwareKind.STMicroWaterHeaterWireless;
			else if( kind == 6 )
				Kind = Utility.Util.FirmwareKind.STMicroFloorHeaterWired;
			else if( kind == 7 )
				Kind = Utility.Util.FirmwareKind.STMicroFloorHeaterWireless;
			else if( kind == 8 )
				Kind = Utility.Util.FirmwareKind.MarvellAirconWireless;
		}
	}
}
