namespace xrServerManager {
	/// <summary>
	/// Перечисление версий игры.
	/// </summary>
	public enum GameVersion : byte {
		/// <summary>
		/// Неизвестная версия X-Ray.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Чистая версия ShadowOfChernobyl.
		/// </summary>
		SOC = 1,
		/// <summary>
		/// Чистая версия ClearSky.
		/// </summary>
		CS = 2,
		/// <summary>
		/// Чистая версия CallOfPripyat.
		/// </summary>
		COP = 3
	}

	/// <summary>
	/// Перечисление типов игры.
	/// </summary>
	public enum GameType : byte {
		/// <summary>
		/// Неизвестный тип.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Тип - deathmatch без команд.
		/// </summary>
		DM,
		/// <summary>
		/// Тип - deathmatch с командами.
		/// </summary>
		TDM,
		/// <summary>
		/// Тип - artefacthunt.
		/// </summary>
		AH,
		/// <summary>
		/// Тип - Capture The Artifact.
		/// </summary>
		CTA
	}

	/// <summary>
	/// Причина остановки сервера.
	/// </summary>
	public enum ServerStopReason : byte {
		/// <summary>
		/// Остановка через CHostControl::StopServerByUser,
		/// или при остановке менеджера (деструктор CServer).
		/// </summary>
		USER = 0,
		/// <summary>
		/// Аварийная остановка (вылет) сервера.
		/// </summary>
		CRASH,
		/// <summary>
		/// Аварийная остановка по HANG'у сервера.
		/// </summary>
		HANG,
		/// <summary>
		/// Сервер самопроизвольно/самостоятельно завершил свою работу.
		/// </summary>
		SELF_DISCONNECT,
		/// <summary>
		/// Неизвестная причина.
		/// </summary>
		UNKNOWN
	}
}
