/*
 * Unity component that shows either a localized string looked up by id or a raw format string on a
 * TextMeshProUGUI or UI Text on the same object, filling in optional arguments through the shared
 * LocalizedTextFormatter. Awake binds text and color delegates to whichever component exists,
 * preferring TextMeshPro, renders once, and subscribes to language changes so the text is rebuilt.
 * OnDestroy unsubscribes. Setting an id clears the raw format and the reverse, so only one source
 * drives the text.
 */
using System;
using System.Text;
using StreamGame.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

using Object = UnityEngine.Object;
using String = System.String;
using IFormatProvider = System.IFormatProvider;

namespace StreamGame.Localization
{
	/// <summary>
	/// Represents a localized text
	/// </summary>
	public class LocalizedText : MonoBehaviour
	{
		/// <summary>
		/// Stays null when neither text component is present; UpdateText then does nothing and the
		/// color delegates stay unset.
		/// </summary>
		MonoBehaviour _text;
		object[] _params;
		Action<string> _setText;
		Func<Color> _getTextColor;
		Action<Color> _setTextColor;
		/// <summary>
		/// A single formatter is shared by all instances; it keeps no state.
		/// </summary>
		static readonly LocalizedTextFormatter _formatter = new LocalizedTextFormatter();

		#region Serialized variables

		[SerializeField]
		string _textId;

		[SerializeField]
		string _rawTextFormat;

		#endregion

		#region Unity events

		void Awake()
		{
			var tmpText = GetComponent<TextMeshProUGUI>();
			var unityText = GetComponent<Text>();
			if (tmpText != null)
			{
				_setText = (text) => tmpText.text = text;
				_setTextColor = (Color textColor) => { tmpText.color = textColor; };
				_getTextColor = () => tmpText.color;
				_text = tmpText;
			}
			else if (unityText != null)
			{
				_setText = (text) => unityText.text = text;
				_setTextColor = (Color textColor) => { unityText.color = textColor; };
				_getTextColor = () => unityText.color;
				_text = unityText;
			}
			// LocalizationManager.Initialize must have run before this Awake, since Get is used
			// here and on the next line.
			UpdateText();
			LocalizationManager.Get.CurrentLanguageChanged += OnCurrentLanguageChanged;
		}

		void OnDestroy()
		{
			LocalizationManager.Get.CurrentLanguageChanged -= OnCurrentLanguageChanged;
		}

		#endregion

		#region Properties

		public string TextId { get { return _textId; } }

		public string RawTextFormat { get { return _rawTextFormat; } }

		public Color TextColor
		{
			get { return _getTextColor(); }
			set { _setTextColor(value); }
		}

		#endregion

		#region Public methods

		public void SetTextId(string textId, params object[] args)
		{
			_textId = textId;
			_params = args;
			_rawTextFormat = null;
			UpdateText();
		}

		public void SetRawTextFormat(string rawTextFormat, params object[] args)
		{
			_rawTextFormat = rawTextFormat;
			_params = args;
			_textId = null;
			UpdateText();
		}

		/// <summary>
		/// Keeps the current id or format and replaces only the arguments.
		/// </summary>
		public void SetParams(params object[] args)
		{
			_params = args;
			UpdateText();
		}

		#endregion

		#region Utils

		void OnCurrentLanguageChanged()
		{
			UpdateText();
		}

		void UpdateText()
		{
			if(_text == null)
			{
				return;
			}

			string text = null;

			// When both serialized values are set, the id takes precedence over the raw format.
			if(!string.IsNullOrEmpty(_textId))
			{
				text = LocalizationManager.Get.GetString(_textId);
				// A missing id leaves whatever text was shown before.
				if(text == null)
				{
					return;
				}
			}
			else if(_rawTextFormat != null)
			{
				text = _rawTextFormat;
			}
			else
			{
				return;
			}

			if(_params == null || _params.Length == 0)
			{
				_setText(text);
			}
			else
			{
				// Format errors, for example an index past the argument count or a plural form
				// count mismatch from the formatter, blank the text and are logged instead of
				// propagating.
				try
				{
					_setText(string.Format(_formatter, text, _params));
				}
				catch (Exception ex)
				{
					_setText(string.Empty);
					Debug.Log("Invalid format! " + ex);
				}
			}
		}

		#endregion
	}
}
