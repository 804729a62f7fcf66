namespace Exchanger.Properties
{
	using System.Reflection;
	/// <summary>
	///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
	/// </summary>
	// Этот класс создан автоматически с помощью класса StronglyTypedResourceBuilder
	// благодаря такому средству, как ResGen или Visual Studio.
	// Чтобы добавить или удалить член, измените файл. ResX и перезапустите ResGen
	// с параметром /str, или перестройте свой VS-проект.
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources
	{

		private static global::System.Resources.ResourceManager resourceMan;
		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources()
		{
		}

		/// <summary>
		///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Exchanger.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		/// <summary>
		///   Перезаписывает свойство CurrentUICulture текущего потока для всех
		///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на На кошельке или на сумме задвоились пробелы. Пожалуйста, удалите все пробелы до суммы и после кошелька..
		/// </summary>
		internal static string BigAmount
		{
			get
			{
				return ResourceManager.GetString("BigAmount", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на ошибка.
		/// </summary>
		internal static string Error
		{
			get
			{
				return ResourceManager.GetString("Error", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Ошибка.
		/// </summary>
		internal static string Msg
		{
			get
			{
				return ResourceManager.GetString("Msg", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на 
		///ВРЕМЯ:{0}
		///=========
		///СТЕК:{1}
		///=========
		///ОТВЕТ СЕРВЕРА:{2}
		///=========
		///СООБЩЕНИЕ:{3}
		///
		///Пожалуйста, отошлите сообщение разработчику, если Вы считаете, что это не Ваша вина..
		/// </summary>
		internal static string MsgToDeveloper
		{
			get
			{
				return ResourceManager.GetString("MsgToDeveloper", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Покупатели к Вам поступают, продавайте выгодно!.
		/// </summary>
		internal static string NewBidText
		{
			get
			{
				return ResourceManager.GetString("NewBidText", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Разделить на множество ключей.
		/// </summary>
		internal static string SKeys
		{
			get
			{
				return ResourceManager.GetString("SKeys", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Продажа эквивалентно передаче в собственность денежного извещения и получение вырученной суммы..
		/// </summary>
		internal static string SPurses
		{
			get
			{
				return ResourceManager.GetString("SPurses", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не верно указана сумма..
		/// </summary>
		internal static string WrongAmount
		{
			get
			{
				return ResourceManager.GetString("WrongAmount", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не верные данные!.
		/// </summary>
		internal static string WrongData
		{
			get
			{
				return ResourceManager.GetString("WrongData", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не верный пароль..
		/// </summary>
		internal static string WrongPassword
		{
			get
			{
				return ResourceManager.GetString("WrongPassword", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не верное имя или пароль!.
		/// </summary>
		internal static string WrongPasswordOrWMID
		{
			get
			{
				return ResourceManager.GetString("WrongPasswordOrWMID", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Последние три символа в кошельках должны быть одинаковыми..
		/// </summary>
		internal static string WrongPurseType
		{
			get
			{
				return ResourceManager.GetString("WrongPurseType", resourceCulture);
			}
		}
	}
}
