// A stand-in for SQL Server that speaks TDS and runs statements on PostgreSQL: TDS packets, tokens and types.
using System.Numerics;
using System.Text;
using NpgsqlTypes;

namespace SqlServer;

/// <summary>Reads and writes TDS messages (one or more packets) on a client's socket.</summary>
sealed class TdsStream
{
	public const byte Batch = 1, Rpc = 3, Reply = 4, Attention = 6, TransactionManager = 14, Login7 = 16, PreLogin = 18;

	readonly Stream stream;
	public int PacketSize = 4096;
	byte packetId;

	public TdsStream(Stream stream) { this.stream = stream; }

	/// <summary>The next whole message, or null when the client has gone.</summary>
	public (byte Type, byte Status, byte[] Data)? Read()
	{
		var data = new MemoryStream();
		var header = new byte[8];
		byte type = 0, status = 0;
		bool first = true;
		while (true)
		{
			if (!ReadExactly(header)) return null;
			if (first) { type = header[0]; status = header[1]; first = false; }
			int length = (header[2] << 8) | header[3];
			var body = new byte[length - 8];
			if (!ReadExactly(body)) return null;
			data.Write(body);
			if ((header[1] & 1) != 0) return (type, status, data.ToArray());
		}
	}

	bool ReadExactly(byte[] buffer)
	{
		int read = 0;
		while (read < buffer.Length)
		{
			int n = stream.Read(buffer, read, buffer.Length - read);
			if (n <= 0) return false;
			read += n;
		}
		return true;
	}

	public void Write(byte type, byte[] data)
	{
		int max = PacketSize - 8, offset = 0;
		do
		{
			int n = Math.Min(max, data.Length - offset);
			bool last = offset + n >= data.Length;
			// Bytes 4 and 5 of each reply header, the SPID, stay zero in this stub, while SQL
			// Server fills them with the session's id.
			var packet = new byte[n + 8];
			packet[0] = type;
			packet[1] = (byte)(last ? 1 : 0);
			packet[2] = (byte)((n + 8) >> 8);
			packet[3] = (byte)(n + 8);
			packet[6] = ++packetId;
			Array.Copy(data, offset, packet, 8, n);
			stream.Write(packet);
			offset += n;
		} while (offset < data.Length);
		stream.Flush();
	}
}

/// <summary>Reads the little-endian fields of a request.</summary>
sealed class TdsReader
{
	readonly byte[] data;
	public int Position;

	public TdsReader(byte[] data, int position = 0) { this.data = data; Position = position; }

	public bool AtEnd => Position >= data.Length;
	public byte Peek() => data[Position];
	public byte Byte() => data[Position++];
	public ushort UShort() { var v = BitConverter.ToUInt16(data, Position); Position += 2; return v; }
	public int Int() { var v = BitConverter.ToInt32(data, Position); Position += 4; return v; }
	public uint UInt() { var v = BitConverter.ToUInt32(data, Position); Position += 4; return v; }
	public long Long() { var v = BitConverter.ToInt64(data, Position); Position += 8; return v; }
	public byte[] Bytes(int n) { var v = data.AsSpan(Position, n).ToArray(); Position += n; return v; }
	public string Unicode(int chars) { var v = Encoding.Unicode.GetString(data, Position, chars * 2); Position += chars * 2; return v; }
	public string BVarChar() => Unicode(Byte());
	public string UsVarChar() => Unicode(UShort());

	/// <summary>Skips ALL_HEADERS at the start of a batch, RPC or transaction manager request.</summary>
	public void SkipAllHeaders() { int total = BitConverter.ToInt32(data, Position); Position += total; }

	/// <summary>A value in chunks (PLP): total length, then chunks until a zero length; null when the total is all ones.</summary>
	public byte[] Plp()
	{
		ulong total = (ulong)Long();
		if (total == ulong.MaxValue) return null;
		var ms = new MemoryStream();
		while (true)
		{
			int chunk = Int();
			if (chunk == 0) return ms.ToArray();
			ms.Write(Bytes(chunk));
		}
	}
}

/// <summary>Builds the tokens of a reply.</summary>
sealed class TdsWriter
{
	readonly MemoryStream ms = new();

	public byte[] ToArray() => ms.ToArray();
	public void Byte(int v) => ms.WriteByte((byte)v);
	public void UShort(int v) => ms.Write(BitConverter.GetBytes((ushort)v));
	public void Int(int v) => ms.Write(BitConverter.GetBytes(v));
	public void UInt(uint v) => ms.Write(BitConverter.GetBytes(v));
	public void Long(long v) => ms.Write(BitConverter.GetBytes(v));
	public void Bytes(byte[] v) => ms.Write(v);
	public void BVarChar(string s) { Byte(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
	public void UsVarChar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

	public const int DoneMore = 1, DoneError = 2, DoneCount = 0x10, DoneAttention = 0x20;
	public const byte TokenDone = 0xFD, TokenDoneProc = 0xFE, TokenDoneInProc = 0xFF;

	public void Done(byte token, int status, int curCmd, long rows)
	{
		Byte(token); UShort(status); UShort(curCmd); Long(rows);
	}

	public void EnvChange(byte type, string newValue, string oldValue)
	{
		var n = Encoding.Unicode.GetBytes(newValue);
		var o = Encoding.Unicode.GetBytes(oldValue);
		Byte(0xE3); UShort(3 + n.Length + o.Length); Byte(type);
		Byte(newValue.Length); Bytes(n); Byte(oldValue.Length); Bytes(o);
	}

	public void EnvChangeBinary(byte type, byte[] newValue, byte[] oldValue)
	{
		Byte(0xE3); UShort(3 + newValue.Length + oldValue.Length); Byte(type);
		Byte(newValue.Length); Bytes(newValue); Byte(oldValue.Length); Bytes(oldValue);
	}

	/// <summary>An ERROR token (class 11 and up) or an INFO token.</summary>
	public void Message(int number, int state, int @class, string text, string procedure = "", int line = 1)
	{
		var body = new TdsWriter();
		body.Int(number); body.Byte(state); body.Byte(@class);
		body.UsVarChar(text); body.BVarChar(Program.ServerName); body.BVarChar(procedure); body.Int(line);
		var b = body.ToArray();
		Byte(@class > 10 ? 0xAA : 0xAB); UShort(b.Length); Bytes(b);
	}

	public void LoginAck()
	{
		var body = new TdsWriter();
		body.Byte(1);
		body.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
		body.BVarChar("Microsoft SQL Server");
		body.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
		var b = body.ToArray();
		Byte(0xAD); UShort(b.Length); Bytes(b);
	}

	public void ColMetadata(IList<(string Name, TdsType Type)> columns)
	{
		Byte(0x81); UShort(columns.Count);
		foreach (var (name, type) in columns)
		{
			// Every column gets user type 0 and flags 1, which marks it nullable and nothing more.
			// SQL Server sets these per column from the real nullability, identity and
			// updatability.
			UInt(0); UShort(1);
			type.WriteInfo(this);
			BVarChar(name);
		}
	}

	public void Row(IList<(string Name, TdsType Type)> columns, object[] values)
	{
		Byte(0xD1);
		for (int i = 0; i < columns.Count; i++) columns[i].Type.WriteValue(this, values[i]);
	}

	public void ReturnStatus(int value) { Byte(0x79); Int(value); }

	public void ReturnValue(int ordinal, string name, TdsType type, object value)
	{
		type = type.ForOutput();
		Byte(0xAC); UShort(ordinal); BVarChar(name); Byte(1); UInt(0); UShort(1);
		type.WriteInfo(this);
		type.WriteValue(this, value);
	}
}

/// <summary>A SQL Server type as TDS carries it: the type byte, its length, precision, scale and collation.</summary>
sealed class TdsType
{
	public const byte Guid = 0x24, IntN = 0x26, Date = 0x28, Time = 0x29, DateTime2 = 0x2A, DateTimeOffset = 0x2B,
		Int1 = 0x30, Bit = 0x32, Int2 = 0x34, Int4 = 0x38, DateTim4 = 0x3A, Flt4 = 0x3B, Money = 0x3C, DateTime = 0x3D,
		Flt8 = 0x3E, Money4 = 0x7A, Int8 = 0x7F, Image = 0x22, Text = 0x23, NText = 0x63, BitN = 0x68, DecimalN = 0x6A,
		NumericN = 0x6C, FltN = 0x6D, MoneyN = 0x6E, DateTimN = 0x6F, BigVarBinary = 0xA5, BigVarChar = 0xA7,
		BigBinary = 0xAD, BigChar = 0xAF, NVarChar = 0xE7, NChar = 0xEF;

	public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
	static readonly Encoding Ansi;
	static readonly DateTime Epoch1900 = new(1900, 1, 1);

	static TdsType()
	{
		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		Ansi = Encoding.GetEncoding(1252);
	}

	public byte Code;
	public int Length;
	public byte Precision, Scale;
	public byte[] Collation = DefaultCollation;

	public bool IsMax => Length == 0xFFFF && (Code == NVarChar || Code == BigVarChar || Code == BigVarBinary);

	public static TdsType Int(int size) => new() { Code = IntN, Length = size };
	public static TdsType NVarCharMax() => new() { Code = NVarChar, Length = 0xFFFF };
	public static TdsType Decimal(int precision, int scale) => new() { Code = DecimalN, Length = 17, Precision = (byte)precision, Scale = (byte)scale };

	/// <summary>A type named in T-SQL (DECLARE, procedure parameters, sp_executesql's parameter list).</summary>
	public static TdsType FromName(string name, int? size = null, int? scale = null)
	{
		bool max = size == -1;
		switch (name.ToLowerInvariant())
		{
			case "bit": return new() { Code = BitN, Length = 1 };
			case "tinyint": return Int(1);
			case "smallint": return Int(2);
			case "int": case "integer": return Int(4);
			case "bigint": return Int(8);
			case "real": return new() { Code = FltN, Length = 4 };
			case "float": return new() { Code = FltN, Length = size is > 0 and <= 24 ? 4 : 8 };
			case "decimal": case "numeric": return Decimal(size ?? 18, scale ?? 0);
			// In this stub, money and smallmoney both become decimal(19,4), and smallmoney's
			// narrower range is ignored. SQL Server keeps them as distinct money types of 8 and 4
			// bytes.
			case "money": case "smallmoney": return Decimal(19, 4);
			case "datetime": case "smalldatetime": return new() { Code = DateTimN, Length = 8 };
			// In this stub, datetimeoffset becomes datetime2 and loses its offset. SQL Server
			// keeps datetimeoffset as its own type.
			case "datetime2": case "datetimeoffset": return new() { Code = DateTime2, Scale = 7 };
			case "date": return new() { Code = Date };
			case "time": return new() { Code = Time, Scale = 7 };
			case "uniqueidentifier": return new() { Code = Guid, Length = 16 };
			case "char": case "varchar": return new() { Code = BigVarChar, Length = max ? 0xFFFF : Math.Clamp(size ?? 1, 1, 8000) };
			case "text": return new() { Code = BigVarChar, Length = 0xFFFF };
			case "nchar": case "nvarchar": return new() { Code = NVarChar, Length = max ? 0xFFFF : Math.Clamp((size ?? 1) * 2, 2, 8000) };
			case "sysname": return new() { Code = NVarChar, Length = 256 };
			case "binary": case "varbinary": return new() { Code = BigVarBinary, Length = max ? 0xFFFF : Math.Clamp(size ?? 1, 1, 8000) };
			// In this stub, rowversion and timestamp become varbinary(max). In SQL Server they are
			// binary(8).
			case "image": case "rowversion": case "timestamp": return new() { Code = BigVarBinary, Length = 0xFFFF };
			// In this stub, an unknown type name silently becomes nvarchar(max). SQL Server
			// instead raises an error saying it cannot find the data type.
			default: return NVarCharMax();
		}
	}

	/// <summary>The type of a parameter a client sends (TYPE_INFO).</summary>
	public static TdsType Read(TdsReader r)
	{
		var t = new TdsType { Code = r.Byte() };
		switch (t.Code)
		{
			case Int1: t.Code = IntN; t.Length = 1; break;
			case Int2: t.Code = IntN; t.Length = 2; break;
			case Int4: t.Code = IntN; t.Length = 4; break;
			case Int8: t.Code = IntN; t.Length = 8; break;
			case Bit: t.Code = BitN; t.Length = 1; break;
			case Flt4: t.Code = FltN; t.Length = 4; break;
			case Flt8: t.Code = FltN; t.Length = 8; break;
			case Money: t.Code = MoneyN; t.Length = 8; break;
			case Money4: t.Code = MoneyN; t.Length = 4; break;
			case MoneyN: t.Length = r.Byte(); break;
			case DateTime: t.Code = DateTimN; t.Length = 8; break;
			case DateTim4: t.Code = DateTimN; t.Length = 4; break;
			case Date: break;
			case Time: case DateTime2: case DateTimeOffset: t.Scale = r.Byte(); break;
			case DecimalN: case NumericN: t.Length = r.Byte(); t.Precision = r.Byte(); t.Scale = r.Byte(); break;
			case BigVarChar: case BigChar: case NVarChar: case NChar: t.Length = r.UShort(); t.Collation = r.Bytes(5); break;
			case BigVarBinary: case BigBinary: t.Length = r.UShort(); break;
			case Text: case NText: t.Length = r.Int(); t.Collation = r.Bytes(5); break;
			case Image: t.Length = r.Int(); break;
			case IntN: case BitN: case FltN: case DateTimN: case Guid: t.Length = r.Byte(); break;
			default: throw new SqlError(8016, $"The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Type 0x{t.Code:X2} is not supported.");
		}
		if (t.Code == MoneyN) t.Scale = 4;
		return t;
	}

	/// <summary>The value of a parameter a client sends, as a CLR value (null for NULL).</summary>
	public object ReadValue(TdsReader r)
	{
		switch (Code)
		{
			case IntN:
				{
					int n = r.Byte();
					return n switch { 0 => null, 1 => (object)r.Byte(), 2 => (short)r.UShort(), 4 => r.Int(), _ => r.Long() };
				}
			case BitN: return r.Byte() == 0 ? null : r.Byte() != 0;
			case FltN:
				{
					int n = r.Byte();
					if (n == 0) return null;
					return n == 4 ? BitConverter.ToSingle(r.Bytes(4)) : BitConverter.ToDouble(r.Bytes(8));
				}
			case MoneyN:
				{
					int n = r.Byte();
					if (n == 0) return null;
					long v = n == 4 ? r.Int() : ((long)r.Int() << 32) | r.UInt();
					return v / 10000m;
				}
			case DecimalN: case NumericN:
				{
					int n = r.Byte();
					if (n == 0) return null;
					bool positive = r.Byte() == 1;
					var magnitude = new BigInteger(r.Bytes(n - 1), isUnsigned: true);
					var value = (decimal)magnitude / Pow10(Scale);
					return positive ? value : -value;
				}
			case DateTimN:
				{
					int n = r.Byte();
					if (n == 0) return null;
					if (n == 4) { int days = r.UShort(); int minutes = r.UShort(); return Epoch1900.AddDays(days).AddMinutes(minutes); }
					int d = r.Int(); uint ticks = r.UInt();
					return Epoch1900.AddDays(d).AddTicks((ticks * 10000L * 10 + 1) / 3);
				}
			case Date: return r.Byte() == 0 ? null : ReadDate(r);
			case Time:
				{
					int n = r.Byte();
					return n == 0 ? null : TimeSpan.FromTicks(ReadTime(r, n));
				}
			case DateTime2: case DateTimeOffset:
				{
					int n = r.Byte();
					if (n == 0) return null;
					int timeBytes = n - 3 - (Code == DateTimeOffset ? 2 : 0);
					long time = ReadTime(r, timeBytes);
					var date = ReadDate(r);
					if (Code == DateTimeOffset) { short offset = (short)r.UShort(); return date.AddTicks(time).AddMinutes(offset); }
					return date.AddTicks(time);
				}
			case Guid: return r.Byte() == 0 ? null : new Guid(r.Bytes(16));
			case BigVarChar: case BigChar: case NVarChar: case NChar: case BigVarBinary: case BigBinary:
				{
					byte[] bytes;
					if (Length == 0xFFFF) bytes = r.Plp();
					else { int n = r.UShort(); bytes = n == 0xFFFF ? null : r.Bytes(n); }
					return Decode(bytes);
				}
			case Text: case NText: case Image:
				{
					int n = r.Int();
					return Decode(n == -1 ? null : r.Bytes(n));
				}
		}
		return null;
	}

	object Decode(byte[] bytes)
	{
		if (bytes == null) return null;
		return Code switch
		{
			NVarChar or NChar or NText => Encoding.Unicode.GetString(bytes),
			BigVarChar or BigChar or Text => Ansi.GetString(bytes),
			_ => bytes
		};
	}

	static DateTime ReadDate(TdsReader r)
	{
		var b = r.Bytes(3);
		return System.DateTime.MinValue.AddDays(b[0] | (b[1] << 8) | (b[2] << 16));
	}

	long ReadTime(TdsReader r, int bytes)
	{
		var b = r.Bytes(bytes);
		long v = 0;
		for (int i = bytes - 1; i >= 0; i--) v = (v << 8) | b[i];
		for (int s = Scale; s < 7; s++) v *= 10;
		return v;
	}

	static decimal Pow10(int n) { decimal v = 1; for (int i = 0; i < n; i++) v *= 10; return v; }

	public void WriteInfo(TdsWriter w)
	{
		w.Byte(Code);
		switch (Code)
		{
			case IntN: case BitN: case FltN: case MoneyN: case DateTimN: case Guid: w.Byte(Length); break;
			// The length byte is always 17 here, the widest form. SQL Server sends 5, 9, 13 or 17
			// according to the precision.
			case DecimalN: case NumericN: w.Byte(17); w.Byte(Precision); w.Byte(Scale); break;
			case Time: case DateTime2: case DateTimeOffset: w.Byte(Scale); break;
			case BigVarChar: case BigChar: case NVarChar: case NChar: w.UShort(Length); w.Bytes(Collation); break;
			case BigVarBinary: case BigBinary: w.UShort(Length); break;
		}
	}

	/// <summary>Writes a value of this type in a ROW or RETURNVALUE token.</summary>
	public void WriteValue(TdsWriter w, object v)
	{
		if (v is DBNull) v = null;
		switch (Code)
		{
			case IntN:
				if (v == null) { w.Byte(0); return; }
				long l = Convert.ToInt64(v);
				w.Byte(Length);
				switch (Length) { case 1: w.Byte((byte)l); break; case 2: w.UShort((ushort)(short)l); break; case 4: w.Int((int)l); break; default: w.Long(l); break; }
				return;
			case BitN:
				if (v == null) { w.Byte(0); return; }
				w.Byte(1); w.Byte(Convert.ToBoolean(v) ? 1 : 0);
				return;
			case FltN:
				if (v == null) { w.Byte(0); return; }
				w.Byte(Length);
				if (Length == 4) w.Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); else w.Bytes(BitConverter.GetBytes(Convert.ToDouble(v)));
				return;
			case MoneyN:
				if (v == null) { w.Byte(0); return; }
				long money = (long)Math.Round(Convert.ToDecimal(v) * 10000m);
				w.Byte(Length);
				if (Length == 4) w.Int((int)money); else { w.Int((int)(money >> 32)); w.UInt((uint)money); }
				return;
			case DecimalN: case NumericN:
				{
					if (v == null) { w.Byte(0); return; }
					decimal d = Math.Round(Convert.ToDecimal(v), Math.Min((int)Scale, 28));
					var bits = decimal.GetBits(d);
					int scale = (bits[3] >> 16) & 0xFF;
					var magnitude = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
					magnitude *= BigInteger.Pow(10, Scale - scale);
					var bytes = new byte[16];
					magnitude.TryWriteBytes(bytes, out _, isUnsigned: true);
					w.Byte(17); w.Byte(d < 0 ? 0 : 1); w.Bytes(bytes);
					return;
				}
			case DateTimN:
				{
					if (v == null) { w.Byte(0); return; }
					var dt = ToDateTime(v);
					w.Byte(8);
					w.Int((dt.Date - Epoch1900).Days);
					w.UInt((uint)Math.Round(dt.TimeOfDay.Ticks * 3 / 100000.0));
					return;
				}
			case Date:
				if (v == null) { w.Byte(0); return; }
				w.Byte(3); WriteDate(w, ToDateTime(v));
				return;
			case Time:
				if (v == null) { w.Byte(0); return; }
				w.Byte(5); WriteTime(w, v is TimeSpan ts ? ts.Ticks : ToDateTime(v).TimeOfDay.Ticks);
				return;
			case DateTime2: case DateTimeOffset:
				{
					if (v == null) { w.Byte(0); return; }
					var dt = ToDateTime(v);
					w.Byte(Code == DateTimeOffset ? 10 : 8);
					WriteTime(w, dt.TimeOfDay.Ticks); WriteDate(w, dt);
					// The offset is always written as zero, and the time is the value as converted
					// to a local DateTime by ToDateTime. SQL Server sends the UTC time together
					// with the value's actual offset.
					if (Code == DateTimeOffset) w.UShort(0);
					return;
				}
			case Guid:
				if (v == null) { w.Byte(0); return; }
				w.Byte(16); w.Bytes((v is System.Guid g ? g : System.Guid.Parse(v.ToString())).ToByteArray());
				return;
			case BigVarChar: case BigChar: case NVarChar: case NChar: case BigVarBinary: case BigBinary:
				{
					byte[] bytes = Encode(v);
					if (Length == 0xFFFF)
					{
						if (bytes == null) { w.Long(-1); return; }
						w.Long(bytes.Length);
						if (bytes.Length > 0) { w.Int(bytes.Length); w.Bytes(bytes); }
						w.Int(0);
					}
					else
					{
						if (bytes == null) { w.UShort(0xFFFF); return; }
						if (bytes.Length > Length) Array.Resize(ref bytes, Length);
						w.UShort(bytes.Length); w.Bytes(bytes);
					}
					return;
				}
		}
	}

	/// <summary>The type to answer with: text, ntext and image go back as their MAX types.</summary>
	public TdsType ForOutput() => Code switch
	{
		Text => new() { Code = BigVarChar, Length = 0xFFFF, Collation = Collation },
		NText => new() { Code = NVarChar, Length = 0xFFFF, Collation = Collation },
		Image => new() { Code = BigVarBinary, Length = 0xFFFF },
		_ => this
	};

	public string Name => Code switch
	{
		IntN => Length switch { 1 => "tinyint", 2 => "smallint", 4 => "int", _ => "bigint" },
		BitN => "bit", FltN => Length == 4 ? "real" : "float", DecimalN or NumericN => "decimal", MoneyN => "money",
		DateTimN => "datetime", DateTime2 => "datetime2", DateTimeOffset => "datetimeoffset", Date => "date", Time => "time",
		Guid => "uniqueidentifier", BigVarBinary or BigBinary or Image => "varbinary", BigVarChar or BigChar or Text => "varchar",
		_ => "nvarchar"
	};

	byte[] Encode(object v)
	{
		if (v == null) return null;
		if (v is byte[] b) return Code is NVarChar or NChar or NText ? Encoding.Unicode.GetBytes(Convert.ToHexString(b)) : b;
		string s = v switch
		{
			DateTime dt => dt.ToString("yyyy-MM-dd HH:mm:ss.fff"),
			bool flag => flag ? "1" : "0",
			IFormattable f => f.ToString(null, System.Globalization.CultureInfo.InvariantCulture),
			_ => v.ToString()
		};
		return Code switch
		{
			NVarChar or NChar or NText => Encoding.Unicode.GetBytes(s),
			BigVarChar or BigChar or Text => Ansi.GetBytes(s),
			_ => Encoding.UTF8.GetBytes(s)
		};
	}

	static DateTime ToDateTime(object v) => v switch
	{
		DateTime dt => dt,
		DateTimeOffset dto => dto.LocalDateTime,
		DateOnly d => d.ToDateTime(TimeOnly.MinValue),
		_ => Convert.ToDateTime(v, System.Globalization.CultureInfo.InvariantCulture)
	};

	static void WriteDate(TdsWriter w, DateTime dt)
	{
		int days = (int)(dt.Date.Ticks / TimeSpan.TicksPerDay);
		w.Byte(days); w.Byte(days >> 8); w.Byte(days >> 16);
	}

	void WriteTime(TdsWriter w, long ticks)
	{
		for (int s = Scale; s < 7; s++) ticks /= 10;
		for (int i = 0; i < 5; i++) { w.Byte((int)(ticks & 0xFF)); ticks >>= 8; }
	}

	/// <summary>The PostgreSQL type that carries a value of this type as a parameter.</summary>
	public NpgsqlDbType PgType => Code switch
	{
		IntN => Length switch { 1 or 2 => NpgsqlDbType.Smallint, 4 => NpgsqlDbType.Integer, _ => NpgsqlDbType.Bigint },
		BitN => NpgsqlDbType.Boolean,
		FltN => Length == 4 ? NpgsqlDbType.Real : NpgsqlDbType.Double,
		DecimalN or NumericN or MoneyN => NpgsqlDbType.Numeric,
		DateTimN or DateTime2 or DateTimeOffset => NpgsqlDbType.Timestamp,
		Date => NpgsqlDbType.Date,
		Time => NpgsqlDbType.Time,
		Guid => NpgsqlDbType.Uuid,
		BigVarBinary or BigBinary or Image => NpgsqlDbType.Bytea,
		_ => NpgsqlDbType.Citext
	};

	/// <summary>Converts a value to the CLR type this type holds (for variables and parameters).</summary>
	public object Coerce(object v)
	{
		if (v == null || v is DBNull) return null;
		var inv = System.Globalization.CultureInfo.InvariantCulture;
		try
		{
			switch (Code)
			{
				case IntN:
					if (v is bool bi) v = bi ? 1 : 0;
					if (v is string si) v = decimal.Parse(si.Trim(), inv);
					return Length switch { 1 => Convert.ToByte(v), 2 => Convert.ToInt16(v), 4 => Convert.ToInt32(v), _ => (object)Convert.ToInt64(v) };
				case BitN:
					if (v is string sb) return sb.Trim() == "1" || sb.Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
					return Convert.ToBoolean(v);
				case FltN: return Length == 4 ? Convert.ToSingle(v, inv) : (object)Convert.ToDouble(v, inv);
				case DecimalN: case NumericN: case MoneyN: return Math.Round(Convert.ToDecimal(v, inv), Math.Min((int)Scale, 28));
				case DateTimN: case DateTime2: case DateTimeOffset: case Date: return ToDateTime(v);
				case Time: return v is TimeSpan ? v : ToDateTime(v).TimeOfDay;
				case Guid: return v is System.Guid ? v : System.Guid.Parse(v.ToString());
				case BigVarBinary: case BigBinary: case Image: return v is byte[] ? v : Encoding.UTF8.GetBytes(v.ToString());
				default:
					var s = v switch { bool b => b ? "1" : "0", DateTime dt => dt.ToString("yyyy-MM-dd HH:mm:ss.fff"), IFormattable f => f.ToString(null, inv), _ => v.ToString() };
					return !IsMax && Length > 0 && s.Length > Length / (Code is NVarChar or NChar ? 2 : 1) ? s.Substring(0, Length / (Code is NVarChar or NChar ? 2 : 1)) : s;
			}
		}
		catch (Exception e) when (e is FormatException or InvalidCastException or OverflowException)
		{
			throw new SqlError(245, $"Conversion failed when converting the value '{v}' to data type {Name}.");
		}
	}
}

/// <summary>An error to send to the client as SQL Server would (number, class, state).</summary>
sealed class SqlError : Exception
{
	public readonly int Number, Class, State;
	public SqlError(int number, string message, int @class = 16, int state = 1) : base(message) { Number = number; Class = @class; State = state; }
}
