using System;
using System.IO.Ports;
using System.Threading;

namespace GlkDriver
{
	/// <summary>
	/// Implementation for GLK connected via I2C
	/// </summary>
	public class I2CGlk : Glk
	{
		#region Internal Methods
		/// <summary>
		/// Built only through GLKFactory; every write is framed by the bridge's own command bytes
		/// on the serial port.
		/// </summary>
		internal I2CGlk() : base()
		{

		}

		/// <summary>
		/// Send a Start condition on I2C Bus
		/// </summary>
		void I2CStart ( )
		{

			// The bridge reads 'S' as a bus Start condition.
			byte[] cmd = new byte[] { (byte)'S' };
			this.I2CRawWrite(cmd);

		}


		/// <summary>
		/// Send a Stop condition on I2c Bus
		/// </summary>
		void I2CStop ( )
		{

			// The bridge reads 'P' as a bus Stop condition.
			byte[] cmd = new byte[] { (byte)'P' };
			this.I2CRawWrite(cmd);

		}

		/// <summary>
		/// Set the I2C Slave address
		/// </summary>
		/// <param name="address"></param>
		void SetI2CAddress ( byte address )
		{

			// 'A' tells the bridge that the next byte sent is the slave address, so the two writes
			// must stay in this order.
			byte[] cmd = new byte[] { (byte)'A' }; 
			this.I2CRawWrite(cmd);
			cmd[0]=address;
			this.I2CRawWrite(cmd);

		}




		/// <summary>
		/// Send this data directly to the device using I2C
		/// </summary>
		/// <param name="data"></param>
		void I2CRawWrite ( params byte[] data )
		{
			// Goes straight to the port with no bridge framing, so callers must add the Start,
			// command and Stop bytes themselves.
			this._Port.Write(data,0,data.Length);
		}


		/// <summary>
		/// Write data to the I2C Bus
		/// </summary>
		/// <param name="data"></param>
		/// <param name="offset"></param>
		/// <param name="count"></param>
		void I2cWrite ( byte[] data, int offset, int count )
		{
			// Frame is Start, 'W', length byte, payload, Stop. The payload is the count bytes from
			// offset; the length is count cast to a byte, so a payload over 255 bytes sends a
			// wrapped count.
			I2CStart();
			byte[] cmd = new byte[] { (byte)'W' };
			this.I2CRawWrite(cmd);
			cmd[0]= (byte)count;
			this.I2CRawWrite(cmd);
			this._Port.Write(data, offset, count);
			this.I2CStop();
			
			// Gives the bridge 20 ms per frame before the next write.
			System.Threading.Thread.Sleep(20);
		}



		#endregion


		#region Public Methods

		/// <summary>
		/// Write a Byte Array to GLK Hardware
		/// </summary>
		/// <param name="value">Byte Array to write</param>
		/// <param name="offset"></param>
		/// <param name="count"></param>
		public override void Write(byte[] value, int offset, int count)
		{
			this.I2cWrite(value, offset, count);
 
		}


		/// <summary>
		/// Read One Byte,
		/// Return -1 if nothing read
		/// </summary>
		/// <returns>Byte value or -1 if no data to read</returns>
		public override int Read()
		{

			// Asks the bridge for one byte ('R' with count 1); the reply arrives on the serial
			// port and is picked up by the base Read.
			I2CStart();
			byte[] cmd = new byte[] { (byte)'R' };
			this.I2CRawWrite(cmd);
			cmd[0]=1;
			this.I2CRawWrite(cmd);
			this.I2CStop();

 			return base.Read();
		}




		#endregion

		/// <summary>
		/// After the port opens, sends 'A','P' to the bridge, then a framed write of three bytes
		/// (0xFE 0xA0 0x00) to the device, then waits 200 ms before any other traffic.
		/// </summary>
		protected override void OnPostOpen()
		{
			
			//initial all connected I2C Devices
			byte[] cmd = new byte[] { (byte)'A',(byte)'P'};
			this.I2CRawWrite(cmd);
			
            byte[] data = { (byte)'S', (byte)'W', 0x03, 0xFE, 0xA0, 0x00, (byte)'P' };
			this.I2CRawWrite(data);

			System.Threading.Thread.Sleep(200);
		}

        /// <summary>
        /// Sends the six-byte sequence one byte at a time, so each byte is its own I2C frame with a
        /// 20 ms pause.
        /// </summary>
        public override void KickWatchDog()
        {
            this.Write(0xFE);
            this.Write(0xFD);
            this.Write((byte)'M');//0x4D
            this.Write((byte)'O');
            this.Write((byte)'u');
            this.Write((byte)'n');

            // Waits 6 s, then expects two zero bytes back; any other value, including -1 for no
            // data, throws.
            System.Threading.Thread.Sleep(6000);

            int val1 = this.Read();
            int val2 = this.Read();

            if (val1 != 0)
                throw new ArgumentException("Watchdog not functioning");

            if (val2 != 0)
                throw new ArgumentException("Watchdog not functioning");
            // Repeats the bus setup from opening the port once the check passes.
            this.OnPostOpen();
        }
    }
}
