/*
 * Rewraps a UI Text's content into lines no wider than lineMaxCount full-width characters and
 * mirrors the line breaks into a cloned sibling Text. Start fixes the width and creates that
 * sibling copy with this component removed and its text blank. Update uses the fields Start set:
 * it keeps the copy's vertical position aligned and calls ChangeText when the text changes or Y is
 * released. ChangeText measures each line in half-width units, wraps overlong lines, carries an
 * indent for numbered items and writes the result back.
 */
using UnityEngine;
using UnityEngine.UI;
using vJiGl01UUJfXfNWas3;

public class _JDUIBlackboardSelfAdaption : MonoBehaviour
{
	
	/// <summary>
	/// Last text ChangeText wrote; Update compares the live text with it to detect edits.
	/// </summary>
	private string textNote;

	
	private Text tx;

	
	/// <summary>
	/// Measurements use half-width units, so the limit actually checked is lineMaxCount * 2.
	/// </summary>
	public int lineMaxCount;

	
	private GameObject textNoteClone;

	
	private RectTransform cloneRectTra;

	
	private RectTransform rectTra;

	
	private Text cloneTx;

	
	/// <summary>
	/// Set when the previous line began with a numbered header; suoJinNum then holds that header's
	/// length (2 or 3) as the continuation indent.
	/// </summary>
	private bool isSuoJin;

	
	private int suoJinNum;

	
	private void Start()
	{
		tx = GetComponent<Text>();
		// Forces a width of 456 and keeps the current height.
		tx.GetComponent<RectTransform>().sizeDelta = new Vector2(456f, tx.GetComponent<RectTransform>().sizeDelta.y);
		rectTra = GetComponent<RectTransform>();
		// A sibling with this name already exists, so no clone is made.
		if ((bool)base.transform.parent.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(298)))
		{
			return;
		}
		textNoteClone = Instantiate(base.gameObject, base.transform.parent);
		textNoteClone.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(298);
		textNoteClone.transform.position = base.transform.position;
		// Removed at once so the clone never runs Start and clones itself again.
		DestroyImmediate(textNoteClone.GetComponent<_JDUIBlackboardSelfAdaption>());
		cloneRectTra = textNoteClone.GetComponent<RectTransform>();
		cloneRectTra.anchoredPosition = new Vector2(1.27f, rectTra.anchoredPosition.y);
		cloneTx = textNoteClone.GetComponent<Text>();
		cloneTx.text = "";
	}
	
	private void Update()
	{
		cloneRectTra.anchoredPosition = new Vector2(1.27f, rectTra.anchoredPosition.y);
		// ChangeText writes its output into both tx.text and textNote, so its own result does not
		// trigger another run.
		if (tx.text != textNote || Input.GetKeyUp(KeyCode.Y))
		{
			textNote = tx.text;
			ChangeText();
		}
	}
	
	public void ChangeText()
	{
		string[] lines = textNote.Split('\n');
		cloneTx.text = "";
		isSuoJin = false;
		suoJinNum = 0;
		for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
		{
			char[] chars = lines[lineIndex].ToCharArray();
			float numberSpace = CalculateNumberSpace(chars);
			// Width is 2 per character minus CalculateNumberSpace; e.g. 12 characters with 6
			// digits give 24 - 6 = 18, which fits lineMaxCount 10 (limit 20).
			if (lines[lineIndex].Length * 2 - numberSpace <= lineMaxCount * 2)
			{
				if (suoJinNum == 2)
				{
					lines[lineIndex] = lines[lineIndex].Insert(0, DyyVDbaRvM1YfIq9il.KX0HrYNeb(328));
				}
				else if (suoJinNum == 3)
				{
					lines[lineIndex] = lines[lineIndex].Insert(0, DyyVDbaRvM1YfIq9il.KX0HrYNeb(336));
				}
				// A digit 1-9 or lowercase letter, then '.' or a digit, scores 2; a third '.' adds
				// one only while suoJinNum is 2. A Chinese numeral followed by '、' scores
				// chineseHeadCount 2.
				int headCount = 0;
				int chineseHeadCount = 0;
				for (int charIndex = 0; charIndex < chars.Length; charIndex++)
				{
					char ch = chars[charIndex];
					if (charIndex == 0)
					{
						if ((ch >= '1' && ch <= '9') || (ch >= 'a' && ch <= 'z'))
						{
							headCount++;
						}
					}
					else if (charIndex == 1)
					{
						if (ch == '.' || (ch >= '0' && ch <= '9'))
						{
							headCount++;
						}
					}
					else if (charIndex == 2)
					{
						if (ch == '.' && suoJinNum == 2)
						{
							headCount++;
						}
					}
					if (charIndex == 0)
					{
						if ("一二三四五六七八九十".IndexOf(ch) >= 0)
						{
							chineseHeadCount++;
						}
					}
					else if (charIndex == 1)
					{
						if (ch == '、')
						{
							chineseHeadCount++;
						}
					}
					else if (charIndex == 2)
					{
						if (chineseHeadCount == 2 && isSuoJin)
						{
							lines[lineIndex] = lines[lineIndex].Remove(0, chineseHeadCount);
						}
						// A header resets the indent to its own length, first removing the indent
						// prefixed above if the previous line was also a header.
						if (headCount > 1)
						{
							if (isSuoJin)
							{
								lines[lineIndex] = lines[lineIndex].Remove(0, suoJinNum);
							}
							isSuoJin = true;
							suoJinNum = headCount;
						}
						else
						{
							isSuoJin = false;
							suoJinNum = 0;
						}
					}
				}
				if (lines[lineIndex].Length * 2 - numberSpace > lineMaxCount * 2)
				{
					// The prefix pushed the line past the limit, so the modified line goes through
					// the loop again.
					lineIndex--;
				}
				else
				{
					// One separator per output line keeps the clone aligned line for line.
					cloneTx.text += DyyVDbaRvM1YfIq9il.KX0HrYNeb(346);
				}
			}
			else
			{
				// Rebuilds the line one character at a time from the original chars, starting from
				// the indent prefix, whose width is counted.
				float width = 0f;
				if (suoJinNum == 2)
				{
					lines[lineIndex] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(328);
					width = 2f;
				}
				else if (suoJinNum == 3)
				{
					lines[lineIndex] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(336);
					width = 3f;
				}
				else
				{
					lines[lineIndex] = "";
				}
				int numberHeadCount = 0;
				int chineseHeadCount = 0;
				for (int index = 0; index < chars.Length; index++)
				{
					char ch = chars[index];
					if (index == 0)
					{
						if ((ch >= '1' && ch <= '9') || (ch >= 'a' && ch <= 'z'))
						{
							numberHeadCount++;
						}
					}
					else if (index == 1)
					{
						if (ch == '.' || (ch >= '0' && ch <= '9'))
						{
							numberHeadCount++;
						}
					}
					else if (index == 2)
					{
						if (ch == '.' && numberHeadCount == 2)
						{
							numberHeadCount++;
						}
					}
					if (index == 0)
					{
						if ("一二三四五六七八九十".IndexOf(ch) >= 0)
						{
							chineseHeadCount++;
						}
					}
					else if (index == 1)
					{
						if (ch == '、')
						{
							chineseHeadCount++;
						}
					}
					if (index == 2)
					{
						if (numberHeadCount > 1)
						{
							if (isSuoJin)
							{
								lines[lineIndex] = lines[lineIndex].Remove(0, suoJinNum);
								width -= suoJinNum;
							}
							isSuoJin = true;
							suoJinNum = numberHeadCount;
						}
						else
						{
							if (isSuoJin)
							{
								numberHeadCount = suoJinNum;
							}
							isSuoJin = false;
							suoJinNum = 0;
						}
						if (chineseHeadCount == 2)
						{
							lines[lineIndex] = lines[lineIndex].Remove(0, chineseHeadCount);
						}
					}
					if ((ch >= '0' && ch <= '9') || (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z') || (ch >= '₀' && ch <= '₉') || (ch >= '⁴' && ch <= '⁹') || "º¹²³ .,()%_|!∆-+*/=~".IndexOf(ch) >= 0)
					{
						// Narrow characters cost 1 unit and '∆' costs 1.5; everything else below
						// costs 2.
						width += (ch == '∆') ? 1.5f : 1f;
					}
					else if ("，。、；：".IndexOf(ch) >= 0)
					{
						// A Chinese punctuation mark that would open a wrapped line is left out of
						// the line and goes into the clone instead. It replaces the clone's last
						// character, or is simply appended when width is exactly 35. `continue`
						// skips the width check.
						if (width == 0f || (numberHeadCount == 2 && width == 2f) || (numberHeadCount == 3 && width == 3f) || width == 35f)
						{
							if (width != 35f)
							{
								string cloneText = cloneTx.text;
								cloneText = cloneText.Remove(cloneText.Length - 1);
								cloneTx.text = cloneText;
								cloneTx.text = cloneTx.text + ch.ToString() + DyyVDbaRvM1YfIq9il.KX0HrYNeb(346);
							}
							else
							{
								cloneTx.text += ch.ToString();
							}
							continue;
						}
						width += 2f;
					}
					else
					{
						width += 2f;
					}
					if (width <= lineMaxCount * 2)
					{
						lines[lineIndex] += ch.ToString();
						// The line is exactly full. If only a final ',', '。' or '.' remains, the
						// text is not broken and only the clone gets a separator.
						if (width == lineMaxCount * 2 && index != chars.Length - 1)
						{
							char lastChar = chars[chars.Length - 1];
							if (index + 1 == chars.Length - 1 && (lastChar == ',' || lastChar == '。' || lastChar == '.'))
							{
								width = 0f;
								cloneTx.text += DyyVDbaRvM1YfIq9il.KX0HrYNeb(346);
							}
							else
							{
								// Otherwise the line breaks here with a separator chosen by the
								// indent, and width restarts at the indent.
								if (numberHeadCount == 2)
								{
									lines[lineIndex] += DyyVDbaRvM1YfIq9il.KX0HrYNeb(352);
									width = 2f;
								}
								else if (numberHeadCount == 3)
								{
									lines[lineIndex] += DyyVDbaRvM1YfIq9il.KX0HrYNeb(362);
									width = 3f;
								}
								else
								{
									lines[lineIndex] += DyyVDbaRvM1YfIq9il.KX0HrYNeb(346);
									width = 0f;
								}
								cloneTx.text += DyyVDbaRvM1YfIq9il.KX0HrYNeb(346);
							}
						}
					}
					else
					{
						// Overflow: breaks before ch, which opens the new line counted as 2 units,
						// e.g. indent 2 gives 4.
						if (numberHeadCount == 2)
						{
							lines[lineIndex] = lines[lineIndex] + DyyVDbaRvM1YfIq9il.KX0HrYNeb(352) + ch.ToString();
							width = 4f;
						}
						else if (numberHeadCount == 3)
						{
							lines[lineIndex] = lines[lineIndex] + DyyVDbaRvM1YfIq9il.KX0HrYNeb(362) + ch.ToString();
							width = 5f;
						}
						else
						{
							lines[lineIndex] = lines[lineIndex] + DyyVDbaRvM1YfIq9il.KX0HrYNeb(346) + ch.ToString();
							width = 2f;
						}
						cloneTx.text += DyyVDbaRvM1YfIq9il.KX0HrYNeb(346);
					}
					if (index == chars.Length - 1)
					{
						// Closes the clone's entry for this source line.
						cloneTx.text += DyyVDbaRvM1YfIq9il.KX0HrYNeb(346);
					}
				}
			}
		}
		textNote = "";
		// Joins the lines with the separator between them but not after the last.
		for (int joinIndex = 0; joinIndex < lines.Length; joinIndex++)
		{
			textNote += lines[joinIndex];
			if (joinIndex != lines.Length - 1)
			{
				textNote += DyyVDbaRvM1YfIq9il.KX0HrYNeb(346);
			}
		}
		tx.text = textNote;
	}
	
	/// <summary>
	/// Adds 1 per narrow character and 1.5 per '∆'; ChangeText subtracts this sum from 2 per
	/// character.
	/// </summary>
	private static float CalculateNumberSpace(object tmpChar)
	{
		char[] chars = (char[])tmpChar;
		float space = 0f;
		for (int index = 0; index < chars.Length; index++)
		{
			char ch = chars[index];
			if ((ch >= '0' && ch <= '9') || (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z') || (ch >= '₀' && ch <= '₉') || (ch >= '⁴' && ch <= '⁹') || "º¹²³ .,()_|!∆-+*/=".IndexOf(ch) >= 0)
			{
				space += (ch == '∆') ? 1.5f : 1f;
			}
		}
		return space;
	}
}
