// Stand-in for the lz-string compressor: the UTF-16 form that the browser's decompressFromUTF16 reads.
using System.Collections.Generic;
using System.Text;

public static class LZString
{
    /// <summary>
    /// The text compressed into 15 bits per character, each character offset by 32 so that it is
    /// valid UTF-16, followed by a space.
    /// </summary>
    public static string CompressToUTF16_2(string input)
    {
        if (input == null)
        {
            return "";
        }

        return Compress(input, 15, value => (char)(value + 32)) + " ";
    }

    private sealed class cBitWriter
    {
        private readonly StringBuilder output = new StringBuilder();
        private readonly int bitsPerChar;
        private readonly System.Func<int, char> getCharFromInt;
        private int value;
        private int position;

        public cBitWriter(int bitsPerChar, System.Func<int, char> getCharFromInt)
        {
            this.bitsPerChar = bitsPerChar;
            this.getCharFromInt = getCharFromInt;
        }

        /// <summary>
        /// Writes the lowest numberOfBits bits of bits, lowest bit first.
        /// </summary>
        public void Write(int numberOfBits, int bits)
        {
            for (int i = 0; i < numberOfBits; i++)
            {
                value = (value << 1) | (bits & 1);
                bits >>= 1;

                if (position == bitsPerChar - 1)
                {
                    output.Append(getCharFromInt(value));
                    position = 0;
                    value = 0;
                }
                else
                {
                    position++;
                }
            }
        }

        /// <summary>
        /// Pads the last character with zero bits.
        /// </summary>
        public string Finish()
        {
            while (true)
            {
                value <<= 1;

                if (position == bitsPerChar - 1)
                {
                    output.Append(getCharFromInt(value));
                    break;
                }

                position++;
            }

            return output.ToString();
        }
    }

    private static string Compress(string input, int bitsPerChar, System.Func<int, char> getCharFromInt)
    {
        Dictionary<string, int> dictionary = new Dictionary<string, int>();
        HashSet<string> dictionaryToCreate = new HashSet<string>();
        cBitWriter writer = new cBitWriter(bitsPerChar, getCharFromInt);
        string w = "";
        int enlargeIn = 2;
        int dictionarySize = 3;
        int numberOfBits = 2;

        System.Action<string> writeEntry = entry =>
        {
            if (dictionaryToCreate.Contains(entry))
            {
                // A character seen for the first time: marker 0 and 8 bits, or marker 1 and 16 bits.
                if (entry[0] < 256)
                {
                    writer.Write(numberOfBits, 0);
                    writer.Write(8, entry[0]);
                }
                else
                {
                    writer.Write(numberOfBits, 1);
                    writer.Write(16, entry[0]);
                }

                if (--enlargeIn == 0)
                {
                    enlargeIn = 1 << numberOfBits;
                    numberOfBits++;
                }

                dictionaryToCreate.Remove(entry);
            }
            else
            {
                writer.Write(numberOfBits, dictionary[entry]);
            }

            if (--enlargeIn == 0)
            {
                enlargeIn = 1 << numberOfBits;
                numberOfBits++;
            }
        };

        foreach (char c in input)
        {
            string character = c.ToString();

            if (!dictionary.ContainsKey(character))
            {
                dictionary[character] = dictionarySize++;
                dictionaryToCreate.Add(character);
            }

            string wc = w + character;

            if (dictionary.ContainsKey(wc))
            {
                w = wc;
            }
            else
            {
                writeEntry(w);
                dictionary[wc] = dictionarySize++;
                w = character;
            }
        }

        if (w != "")
        {
            writeEntry(w);
        }

        // End of stream.
        writer.Write(numberOfBits, 2);

        return writer.Finish();
    }
}
