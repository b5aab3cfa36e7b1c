// Small working replacement for the outside ArabicSupport package, written from its callers (the localisers): Fix turns
// Arabic letters into their joined presentation forms (isolated, final, initial, medial) and orders the text for a
// left-to-right TextMesh, keeping runs of Latin letters and digits in reading order.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		static readonly Dictionary<char, (int osnova, int oblika)> oblici = new Dictionary<char, (int, int)>();

		static ArabicFixer()
		{
			// Letters U+0621..U+064A and how many presentation forms each has, in the order of the Presentation Forms-B block.
			int[] broj = { 1, 2, 2, 2, 2, 4, 2, 4, 2, 4, 4, 4, 4, 4, 2, 2, 2, 2, 4, 4, 4, 4, 4, 4, 4, 4 };
			int osnova = 0xFE80;
			for (int i = 0; i < broj.Length; i++) { oblici[(char)(0x0621 + i)] = (osnova, broj[i]); osnova += broj[i]; }
			int[] broj2 = { 4, 4, 4, 4, 4, 4, 4, 2, 2, 4 };
			for (int i = 0; i < broj2.Length; i++) { oblici[(char)(0x0641 + i)] = (osnova, broj2[i]); osnova += broj2[i]; }
		}

		static bool Harakat(char c) { return c >= '\u064B' && c <= '\u065F'; }
		static bool SpajaSledece(char c) { return c == '\u0640' || oblici.TryGetValue(c, out var o) && o.oblika == 4; }
		static bool Slovo(char c) { return c == '\u0640' || oblici.ContainsKey(c); }

		public static string Fix(string tekst)
		{
			if (string.IsNullOrEmpty(tekst)) return tekst;
			var spojeno = new StringBuilder();
			for (int i = 0; i < tekst.Length; i++)
			{
				char c = tekst[i];
				if (!oblici.TryGetValue(c, out var o)) { spojeno.Append(c); continue; }
				int p = i - 1; while (p >= 0 && Harakat(tekst[p])) p--;
				int s = i + 1; while (s < tekst.Length && Harakat(tekst[s])) s++;
				bool prethodno = p >= 0 && SpajaSledece(tekst[p]);
				bool sledece = o.oblika == 4 && s < tekst.Length && Slovo(tekst[s]);
				int oblik = o.oblika == 1 ? 0 : prethodno && sledece ? 3 : prethodno ? 1 : sledece ? 2 : 0;
				spojeno.Append((char)(o.osnova + oblik));
			}
			var obrnuto = spojeno.ToString().ToCharArray();
			System.Array.Reverse(obrnuto);
			var rezultat = new StringBuilder();
			for (int i = 0; i < obrnuto.Length;)
			{
				if (!char.IsLetterOrDigit(obrnuto[i]) || obrnuto[i] > '\u024F') { rezultat.Append(obrnuto[i++]); continue; }
				int kraj = i;
				while (kraj < obrnuto.Length && (char.IsLetterOrDigit(obrnuto[kraj]) && obrnuto[kraj] <= '\u024F' || obrnuto[kraj] == ' ' && kraj + 1 < obrnuto.Length && char.IsLetterOrDigit(obrnuto[kraj + 1]) && obrnuto[kraj + 1] <= '\u024F')) kraj++;
				for (int j = kraj - 1; j >= i; j--) rezultat.Append(obrnuto[j]);
				i = kraj;
			}
			return rezultat.ToString();
		}
	}
}
