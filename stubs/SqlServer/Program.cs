// Stand-in for Microsoft SQL Server, which cannot be had here. It listens on 127.0.0.1:1433,
// speaks the part of TDS 7.4 that Mono's System.Data.SqlClient sends (PRELOGIN, LOGIN7, SQL
// batch, RPC sp_executesql with NVARCHAR and INT parameters) and hands every statement to SQLite.
// Usage: SqlServer <database file> <schema to run when the file is new>
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

static class Program
{
	static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
	static SqliteConnection db;

	static void Main( string[] args ) {
		bool isNew = !File.Exists( args[0] );
		db = new SqliteConnection( "Data Source=" + args[0] );
		db.Open();
		if ( isNew ) {
			using var cmd = db.CreateCommand();
			cmd.CommandText = File.ReadAllText( args[1] );
			cmd.ExecuteNonQuery();
		}
		var listener = new TcpListener( IPAddress.Loopback, 1433 );
		listener.Start();
		Console.WriteLine( "SQL Server stand-in listening on 127.0.0.1:1433" );
		while ( true ) {
			TcpClient client = listener.AcceptTcpClient();
			new Thread( () => Serve( client ) ) { IsBackground = true }.Start();
		}
	}

	static void Serve( TcpClient client ) {
		using Stream s = client.GetStream();
		int packetSize = 4096;
		try {
			while ( Read( s, out byte type, out byte[] data ) ) {
				var w = new BinaryWriter( new MemoryStream(), Encoding.Unicode );
				if ( type == 0x12 )
					PreLogin( w );
				else if ( type == 0x10 ) {
					packetSize = Math.Clamp( BitConverter.ToInt32( data, 8 ), 512, 32767 );
					Login( w, packetSize );
				}
				else if ( type == 0x01 ) {
					int headers = BitConverter.ToInt32( data, 0 );
					Execute( w, Encoding.Unicode.GetString( data, headers, data.Length - headers ), new(), false );
				}
				else if ( type == 0x03 )
					Rpc( w, data );
				else if ( type == 0x06 )
					Done( w, 0xFD, 0x0020, 0 );
				Send( s, ( (MemoryStream)w.BaseStream ).ToArray(), packetSize );
			}
		}
		catch ( Exception e ) {
			Console.Error.WriteLine( e.Message );
		}
		client.Close();
	}

	// A message is one or more packets; the last has the end-of-message bit in its status.
	static bool Read( Stream s, out byte type, out byte[] data ) {
		var ms = new MemoryStream();
		byte[] header = new byte[8];
		type = 0;
		data = null;
		do {
			if ( !ReadExact( s, header ) )
				return false;
			type = header[0];
			byte[] body = new byte[( header[2] << 8 | header[3] ) - 8];
			if ( !ReadExact( s, body ) )
				return false;
			ms.Write( body );
		} while ( ( header[1] & 1 ) == 0 );
		data = ms.ToArray();
		return true;
	}

	static bool ReadExact( Stream s, byte[] buffer ) {
		try {
			s.ReadExactly( buffer );
			return true;
		}
		catch ( EndOfStreamException ) {
			return false;
		}
	}

	static void Send( Stream s, byte[] payload, int packetSize ) {
		int offset = 0;
		byte packetId = 1;
		do {
			int n = Math.Min( packetSize - 8, payload.Length - offset );
			bool last = offset + n == payload.Length;
			int len = n + 8;
			s.Write( new byte[] { 0x04, (byte)( last ? 1 : 0 ), (byte)( len >> 8 ), (byte)len, 0, 0, packetId++, 0 } );
			s.Write( payload, offset, n );
			offset += n;
		} while ( offset < payload.Length );
		s.Flush();
	}

	static void PreLogin( BinaryWriter w ) {
		// Options: version, encryption (0x02: not supported), instance, thread id, MARS.
		byte[][] values = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
		int offset = values.Length * 5 + 1;
		for ( int i = 0; i < values.Length; i++ ) {
			w.Write( new byte[] { (byte)i, (byte)( offset >> 8 ), (byte)offset, 0, (byte)values[i].Length } );
			offset += values[i].Length;
		}
		w.Write( (byte)0xFF );
		foreach ( byte[] value in values )
			w.Write( value );
	}

	/// <summary>
	/// Any LOGIN7 request is accepted without reading the user name or password, and pubs is always
	/// reported as the current database. SQL Server, by contrast, checks the credentials, fails a
	/// bad login with error 18456, and opens the requested or default database.
	/// </summary>
	static void Login( BinaryWriter w, int packetSize ) {
		EnvChange( w, 1, BVarChar( "pubs" ), BVarChar( "" ) );
		EnvChange( w, 7, new byte[] { 5 }.Concat( Collation ).ToArray(), new byte[] { 0 } );
		byte[] ack = new byte[] { 1, 0x74, 0x00, 0x00, 0x04 }.Concat( BVarChar( "Microsoft SQL Server" ) ).Concat( new byte[] { 16, 0, 0, 0 } ).ToArray();
		Token( w, 0xAD, ack );
		EnvChange( w, 4, BVarChar( packetSize.ToString() ), BVarChar( packetSize.ToString() ) );
		Done( w, 0xFD, 0, 0 );
	}

	static void EnvChange( BinaryWriter w, byte type, byte[] newValue, byte[] oldValue ) {
		Token( w, 0xE3, new[] { type }.Concat( newValue ).Concat( oldValue ).ToArray() );
	}

	static void Token( BinaryWriter w, byte token, byte[] content ) {
		w.Write( token );
		w.Write( (ushort)content.Length );
		w.Write( content );
	}

	static byte[] BVarChar( string value ) {
		return new[] { (byte)value.Length }.Concat( Encoding.Unicode.GetBytes( value ) ).ToArray();
	}

	static void Done( BinaryWriter w, byte token, ushort status, long count ) {
		w.Write( token );
		w.Write( status );
		w.Write( (ushort)0 );
		w.Write( count );
	}

	// sp_executesql: the statement, the declarations, then the values by name.
	static void Rpc( BinaryWriter w, byte[] data ) {
		var r = new BinaryReader( new MemoryStream( data ), Encoding.Unicode );
		r.BaseStream.Position = r.ReadInt32();
		ushort nameLength = r.ReadUInt16();
		if ( nameLength == 0xFFFF )
			r.ReadUInt16();
		else
			r.ReadBytes( nameLength * 2 );
		r.ReadUInt16();
		var values = new List<(string, object)>();
		while ( r.BaseStream.Position < data.Length ) {
			string name = Encoding.Unicode.GetString( r.ReadBytes( r.ReadByte() * 2 ) );
			r.ReadByte();
			byte type = r.ReadByte();
			object value;
			if ( type == 0xE7 ) {
				r.ReadUInt16();
				r.ReadBytes( 5 );
				ushort length = r.ReadUInt16();
				value = length == 0xFFFF ? null : Encoding.Unicode.GetString( r.ReadBytes( length ) );
			}
			else if ( type == 0x26 ) {
				r.ReadByte();
				byte length = r.ReadByte();
				value = length == 0 ? null : length == 8 ? r.ReadInt64() : length == 4 ? r.ReadInt32() : length == 2 ? r.ReadInt16() : r.ReadByte();
			}
			else
				throw new NotSupportedException( "parameter type 0x" + type.ToString( "X2" ) );
			values.Add( ( name, value ) );
		}
		Execute( w, (string)values[0].Item2, values.Skip( 2 ).ToList(), true );
	}

	static void Execute( BinaryWriter w, string sql, List<(string, object)> values, bool rpc ) {
		long count = 0;
		ushort status = 0x0010;
		lock ( db ) {
			try {
				using var cmd = db.CreateCommand();
				// T-SQL joins strings with +, SQLite with ||.
				cmd.CommandText = Regex.Replace( sql, @"'\s*\+|\+\s*'", m => m.Value.Replace( "+", "||" ) );
				foreach ( var (name, value) in values )
					cmd.Parameters.AddWithValue( name, value ?? DBNull.Value );
				using SqliteDataReader reader = cmd.ExecuteReader();
				if ( reader.FieldCount == 0 )
					count = reader.RecordsAffected;
				else
					count = Rows( w, reader );
			}
			catch ( SqliteException e ) {
				// SQLite code 19 covers every constraint violation, including NOT NULL, CHECK and
				// foreign key, and all of them arrive here as 2627. SQL Server raises 2627 only
				// for primary key and unique violations, and uses 515 and 547 for the others.
				// Every other SQLite error becomes 50000.
				Error( w, e.SqliteErrorCode == 19 ? 2627 : 50000, e.Message );
				status = 0x0002;
			}
		}
		if ( rpc ) {
			Done( w, 0xFF, (ushort)( status | 0x0001 ), count );
			w.Write( (byte)0x79 );
			w.Write( 0 );
			Done( w, 0xFE, (ushort)( status & 0x0002 ), 0 );
		}
		else
			Done( w, 0xFD, status, count );
	}

	// Integer columns go out as INT, everything else as NVARCHAR(4000).
	static long Rows( BinaryWriter w, SqliteDataReader reader ) {
		int n = reader.FieldCount;
		bool[] isInt = new bool[n];
		w.Write( (byte)0x81 );
		w.Write( (ushort)n );
		for ( int i = 0; i < n; i++ ) {
			isInt[i] = reader.GetDataTypeName( i ).ToUpperInvariant().Contains( "INT" );
			w.Write( 0 );
			w.Write( (ushort)0x0001 );
			if ( isInt[i] )
				w.Write( new byte[] { 0x26, 4 } );
			else {
				w.Write( (byte)0xE7 );
				w.Write( (ushort)8000 );
				w.Write( Collation );
			}
			w.Write( BVarChar( reader.GetName( i ) ) );
		}
		long count = 0;
		while ( reader.Read() ) {
			w.Write( (byte)0xD1 );
			for ( int i = 0; i < n; i++ ) {
				if ( reader.IsDBNull( i ) )
					w.Write( isInt[i] ? new byte[] { 0 } : new byte[] { 0xFF, 0xFF } );
				else if ( isInt[i] ) {
					w.Write( (byte)4 );
					w.Write( reader.GetInt32( i ) );
				}
				else {
					string value = reader.GetString( i );
					byte[] bytes = Encoding.Unicode.GetBytes( value.Length > 4000 ? value.Substring( 0, 4000 ) : value );
					w.Write( (ushort)bytes.Length );
					w.Write( bytes );
				}
			}
			count++;
		}
		return count;
	}

	static void Error( BinaryWriter w, int number, string message ) {
		var e = new BinaryWriter( new MemoryStream(), Encoding.Unicode );
		e.Write( number );
		e.Write( new byte[] { 1, 16 } );
		e.Write( (ushort)message.Length );
		e.Write( Encoding.Unicode.GetBytes( message ) );
		e.Write( BVarChar( "localhost" ) );
		e.Write( BVarChar( "" ) );
		e.Write( 1 );
		Token( w, 0xAA, ( (MemoryStream)e.BaseStream ).ToArray() );
	}
}
