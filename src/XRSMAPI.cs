using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using xrServerManager;

/// <summary>
/// Класс предназначен для обработки некоторых магических строк и чисел
/// для дальнейшей конфигурации и поддержки кода, а так же упрощения 
/// синтаксиса написания плагинов.
/// </summary>
[ComVisible(true)]
public static class XRSMAPI {
	#region Магические значения для построения строк.
	/// <summary>
	/// Формат даты и времени, используемый менеджером.
	/// </summary>
	public const string DateTimePattern = "dd.MM.yyyy HH:mm:ss";
	#endregion

	#region Синхронизация работы нескольких потоков.
	
	/// <summary>
	/// Метод синхронизации потоков запущенных из плагина.
	/// Используется в случаях, когда плагину необходимо дождаться 
	/// в фоновом потоке полной загрузки менеджера или, если плагин 
	/// является GUI-плагином, требуется дождаться загрузки GUI прежде, 
	/// чем выполнять какие-либо другие действия.
	/// </summary>
	/// <param name="dwLimit">Предельное время ожидания (в миллисекундах).
	/// Если указано значение равное 0, ожидание будет производиться
	/// бесконечно долго.</param>
	/// <returns>Возвращает true, если все компоненты менеджера были загружены.
	/// Возвращает false, если время ожидания было истечено, а менеджер
	/// так и не был полностью загружен.</returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool WaitForInitCompleted(uint dwLimit)
	{
		// dwTime adds up the 20 ms sleep steps rather than reading a clock, so the real wait can
		// run longer than the counted time when the thread is scheduled late.
		uint dwTime = 0;

		// A limit of 0 is turned into the largest uint value, which the summary above treats as
		// waiting with no end.
		if(dwLimit == 0) dwLimit = uint.MaxValue;

		// The flag is checked before the first sleep, so if the manager has already finished
		// loading the method returns true at once without sleeping.
		while(!Root.g_Main.g_init_completed)
		{
			Thread.Sleep(20);
			dwTime += 20;

			// The limit is compared only after each whole step, so it is rounded up to a multiple
			// of 20: a limit of 50 returns false after three sleeps, about 60 ms.
			if(dwTime >= dwLimit) return false;
		}

		return true;
	}
	/// <summary>
	/// Метод синхронизации потоков запущенных из плагина.
	/// Используется в случаях, когда плагину необходимо дождаться
	/// полной инициализации интерфейса GUI плагина, т.е. получения
	/// HANDLE основного окна графического интерфейса плагина.
	/// </summary>
	/// <param name="target">Основная форма плагина.</param>
	/// <param name="dwLimit">Предельное время ожидания (в миллисекундах).
	/// Если указано значение равное 0, ожидание будет производиться
	/// бесконечно долго.</param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool WaitForWindowHandle(Form target, uint dwLimit)
	{
		uint dwTime = 0;
		if(dwLimit == 0) dwLimit = uint.MaxValue;
		// IsHandleCreated is read rather than Handle, which would create the window on this thread.
		while(!target.IsHandleCreated)
		{
			Thread.Sleep(20);
			dwTime += 20;
			if(dwTime >= dwLimit) return false;
		}
		return true;
	}
	/// <summary>
	/// Блокирует обрабатывающий поток на объекте синхронизации.
	/// Разблокировка потока происходит посредством соответсвующего вызова
	/// метода PulseObject с указанием действующего объекта синхронизации.
	/// </summary>
	/// <param name="sync">Объект синхронизации.</param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WaitForSyncObject(object sync)
	{
		// Monitor.Wait may only be called while holding the lock; it releases the lock during the
		// wait and takes it back before returning. A pulse sent before this thread reaches Wait is
		// not remembered, so the pulsing side has to run after this call has started waiting.
		Monitor.Enter(sync);
		Monitor.Wait(sync);
		Monitor.Exit(sync);
	}
	#endregion

	#region Работа с Win-32 (получение различных данных).
	/// <summary>
	/// Метод получения описания ошибки последнего вызова метода WinAPI.
	/// Если текст ошибки получить не удалось, возвращает строку
	/// с кодом ошибки.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetLastErrorMessage()
	{
		// Получаем код последней ошибки.
		int dwMessageId = Marshal.GetLastWin32Error();
		// The capacity of 512 must match the size passed to FormatMessage below, otherwise the
		// call could write past what the buffer reserves.
		StringBuilder buffer = new StringBuilder(512);
		// Получаем сообщение для ошибки по ее коду id.
		int dwLength = WinAPI.FormatMessage(
			4608, IntPtr.Zero,
			dwMessageId,
			1033, buffer, 512, IntPtr.Zero);
		// Случай, когда ошибки не было (код ошибки == 0). 
		// ИЛИ произошла критическая ошибка, которую мы не можем
		// получить текст которой.
		if(dwLength == 0)
			return "No error (or critical error was occurred) [ ERROR_CODE = " + dwMessageId.ToString() + " ].";
		else return buffer.ToString();
    }
	/// <summary>
	/// Метод получения текста ошибки по специализированному коду.
	/// В случае, если метод был выполнен успешно - возвращает текст 
	/// ошибки, а в случае ошибки при выполнении метода - возвращает
	/// строку, содержащую идентификационный код полученной ошибки.
	/// </summary>
	/// <param name="dwMessageId">Идентификационный код ошибки.</param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetErrorMessageById(int dwMessageId)
	{
		// Same lookup as GetLastErrorMessage, but the code comes from the caller; a length of 0
		// from FormatMessage means no text was found, and the code itself is put into the returned
		// string.
		StringBuilder buffer = new StringBuilder(512);
		// Получаем сообщение для ошибки по ее коду id.
		int dwLength = WinAPI.FormatMessage(
			4608, IntPtr.Zero,
			dwMessageId,
			1033, buffer, 512, IntPtr.Zero);
		// Ошибки при получении текста ошибки по ее коду.
		if(dwLength == 0)
			return "No error [ ERROR_CODE = " + dwMessageId.ToString() + " ].";
		// Нет ошибок получения строки - возвращаем строку.
		else return buffer.ToString();
	}
	#endregion

	#region Работа с Win-32 (закрытие и работа с процессами).
	/// <summary>
	/// Метод возвращает системную метку времени завершения процесса
	/// по его дескриптору hProcess.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public unsafe static DateTime GetProcessExitTime(IntPtr hProcess)
	{
		System.Runtime.InteropServices.ComTypes.FILETIME ftCreate, ftExit, ftKernel, ftUser;

		// GetProcessTimes needs all four out values, but only the exit time is used here.
		WinAPI.GetProcessTimes(hProcess, &ftCreate, &ftExit, &ftKernel, &ftUser);
		
		// FILETIME keeps a 64-bit count of 100-ns intervals as two 32-bit halves; they are joined
		// as high shifted left by 32 plus low.
		long fileTime = ftExit.dwHighDateTime;
		fileTime <<= 32;
		// The low half is cast to uint so a value with its top bit set is added as a positive
		// number instead of being sign-extended: high 1 and low -1 give 0x1FFFFFFFF, not
		// 0xFFFFFFFF.
		fileTime += (uint)ftExit.dwLowDateTime;
		
		// FromFileTime reads the value as UTC and returns it converted to local time.
		return DateTime.FromFileTime(fileTime);
    }
	#endregion
    
	/// <summary>
	/// Синтаксис колбэк-структур предназначенных для использования в плагинах.
	/// </summary>
	public static class Callback {
		/// <summary>
		/// Структура с параметрами сервера и дополнительной информацией
		/// о его остановке. Параметры: [1] - Сервер, [2] - Причина 
		/// остановки сервера, [3] - Метка времени остановки сервера.
		/// </summary>
		public delegate void Void_CServerSSRDateTime(
			CServer server, 
			ServerStopReason ssr, 
			DateTime dt);
		/// <summary>
		/// Структура с параметрами сервера и дополнительной информацией
		/// о причине его остановки. Параметры: [1] - Сервер, [2] - Причина
		/// остановки сервера.
		/// </summary>
		public delegate void Void_CServerSSR(
			CServer server, 
			ServerStopReason ssr);
		/// <summary>
		/// Структура с параметрами сервера и дополнительной информацией
		/// о времени его остановки. Параметры: [1] - Сервер, [2] - Метка
		/// времени остановки сервера.
		/// </summary>
		public delegate void Void_CServerDateTime(
			CServer server,
			DateTime dt);
		/// <summary>
		/// Структура с сервером в качестве ответа. Параметры: [нет].
		/// </summary>
		public delegate CServer CServer_Void();
		/// <summary>
		/// Структура с параметрами сервера. Параметры: [1] - Сервер.
		/// </summary>
		public delegate void Void_CServer(CServer server);
		/// <summary>
		/// Структура с пустыми параметрами - одна из стандартных структур
		/// для вызова обработчика событий. Параметры: [нет].
		/// </summary>
		public delegate void Void_Void();
		/// <summary>
		/// Структура с одним параметром-меткой времени. Параметры:
		/// [1] - Метка времени.
		/// </summary>
		public delegate void Void_DateTime(DateTime dt);
		/// <summary>
		/// Структура с одним текстовым параметром-строкой. Параметры:
		/// [1] - Строка.
		/// </summary>
		public delegate void Void_String(string arg);
		/// <summary>
		/// Структура с одним текстовым параметром-строкой, передаваемым
		/// по ссылке. Параметры: [1] - Строка по ссылке.
		/// </summary>
		public delegate void Void_RefString(ref string arg);
		/// <summary>
		/// Структура с несколькими текстовыми параметрами-строками.
		/// Параметры: [*] - Строки.
		/// </summary>
		public delegate void Void_Strings(params string[] arg);
		/// <summary>
		/// Структура с одним целочисленным параметром. Параметры:
		/// [1] - Целое число.
		/// </summary>
		public delegate void Void_Int(int arg);
		/// <summary>
		/// Структура с одним параметром-объектом. Параметры:
		/// [1] - Объект.
		/// </summary>
		public delegate void Void_Object(object Arg);
		/// <summary>
		/// Структура с целочисленным значением в качестве ответа.
		/// Параметры: [нет].
		/// </summary>
		public delegate int Int_Void();
		/// <summary>
		/// Структура с текстовым значением в качестве ответа.
		/// Параметры: [нет].
		/// </summary>
		public delegate string String_Void();
	}
	/// <summary>
	/// Структура с параметрами плагина (описание).
	/// </summary>
	public struct PluginInformation {
		/// <summary>
		/// Версия плагина. 
		/// </summary>
		public string Version;
		/// <summary>
		/// Автор плагина. 
		/// </summary>
		public string Author;
		/// <summary>
		/// Ссылка на автора (форум, сайт и тд.). 
		/// </summary>
		public string Url;
		/// <summary>
		/// Название плагина. 
		/// </summary>
		public string Name;
		/// <summary>
		/// Описание плагина. 
		/// </summary>
		public string Description;
	}
}
