/*
 * Serves every user-interface phrase of the viewer in one of twelve languages from a single table.
 * Row 0 of the table holds the language codes of each column, and every later row holds one
 * phrase. The static constructor runs once, before the first property read, and picks the column
 * whose codes contain the UI culture's language; it leaves English in column 0 when none does.
 * Each property then returns the cell at its fixed row and that column, and TranslatorName reads a
 * parallel array by the same column. Because the column is chosen only once, changing
 * CurrentUICulture later does not change the strings returned.
 */
using System.Globalization;

namespace MinecraftSkinViewer
{
	/// <summary>
	/// The class holds no instance state. Its static field initializers run before the static
	/// constructor body, so the table is already filled when the constructor searches it.
	/// </summary>
	public static class Strings
	{
		/// <summary>
		/// Rectangular table of 43 rows and 12 columns: row 0 names the languages, rows 1 to 42 are
		/// phrases, and each column is one language in the order of row 0. The compiler rejects
		/// rows of unequal length, so a new language needs a cell in every row. Each property
		/// hard-codes its row number, so inserting a row in the middle shifts the text of every
		/// later property; for example, a new row at index 4 would make File, which reads row 5,
		/// return the old "Skin file" text.
		/// </summary>
		private static string[,] stringMatrix =
		{
			{
				"en", "pl", "nl", "no nb nn", "fr", "de", "da", "sv", "sk", "cs", "pt", "lt"
			},
			{
				"User skin", "Skórka użytkownika", "Gebruikers skin", "Skin til brukere", "Texture d'utilisateur", "Spielerskin", "Brugerns skin", "Användarskin", "Koža hráča", "Vzhled uživatele", "Skin do jogador", "Vartotojo odelė"
			},
			{
				"Username:", "Nazwa użytkownika:", "Gebruikersnaam:", "Brukernavn:", "Nom d'utilisateur:", "Benutzername:", "Brugernavn:", "Användarnamn:", "Hráčové meno:", "Uživatelské jméno:", "Nickname:", "Vartotojo vardas:"
			},
			{
				"Show skin", "Pokaż skórkę", "Laat skin zien", "Vis skin", "Montrer texture", "Skin anzeigen", "Vis skin", "Visa skin", "Ukázať kožu", "Zobrazit skin", "Mostrar Skin", "Rodyti odelę"
			},
			{
				"Skin file", "Plik skórki", "Skin bestand", "Skin fil", "Ficher de texture", "Skin Datei", "Skin fil", "Skin fil", "Súbor kože", "Soubor skinu", "Arquivo da skin", "Odelės failai"
			},
			{
				"File:", "Plik:", "Bestand:", "Fil:", "Fichier:", "Datei:", "Fil:", "Fil:", "Súbor:", "Soubor:", "Arquivo:", "Failas:"
			},
			{
				"Browse...", "Przeglądaj...", "Zoek...", "Bla gjennom...", "Recherche...", "Öffnen...", "Gennemse...", "Bläddra...", "Vyhladať...", "Procházet...", "Procurar...", "Ieškoti..."
			},
			{
				"Positions", "Pozycje", "Posities", "Stillinger", "Positions", "Positionen", "Positioner", "Positioner", "Umiestnenie", "Pozice", "Posições", "Pozicijos"
			},
			{
				"Default", "Domyślna", "Standaard", "Standard", "Defaut", "Normal", "Standard", "Standard", "Pôvodný stav", "Výchozí", "Padrão", "Įprastas"
			},
			{
				"Outstretched", "Rozciągnięty", "Uitgerekt", "Utstrakt", "Allongé", "Gestreckt", "Udstrakt", "Utsträckt", "Roztiahnutý", "Roztažená", "Esticado", "Išsitempęs"
			},
			{
				"Walking", "Chodzący", "Lopend", "Gående", "Marche", "Gehend", "Gå", "Gående", "Kráča", "Chůze", "Andando", "Einantis"
			},
			{
				"Running", "Biegnący", "Rennend", "Løpende", "Course", "Laufend", "Løb", "Springande", "Uteká", "Běh", "Correndo", "Bėgantis"
			},
			{
				"Sitting", "Siedzący", "Zittend", "Sittende", "Assis", "Sitzend", "Siddende", "Sittande", "Sedí", "Sed", "Sentado", "Sėdintis"
			},
			{
				"Zombie", "Zombie", "Zombie", "Zombie", "Zombie", "Zombie", "Zombie", "Zombie", "Zombie", "Zombie", "Zumbi", "Zombis"
			},
			{
				"Backgrounds", "Tła", "Achtergronden", "Bakgrunner", "Fonds", "Hintergründe", "Baggrunde", "Bakrunder", "Pozadia", "Pozadí", "Planos de fundo", "Fonas"
			},
			{
				"Light stone", "Jasny kamień", "Licht steen", "Lys stein", "Pierre claire", "Stein (hell)", "Lys sten", "Ljus sten", "Svetlý kameň", "Světlý kámen", "Pedra clara", "Šviesus akmuo"
			},
			{
				"Dark stone", "Ciemny kamień", "Donker steen", "Mørk stein", "Pierre foncée", "Stein (dunkel)", "Mørk sten", "Mörk sten", "Tmavý kameň", "Tmavý kámen", "Pedra escura", "Tamsus akmuo"
			},
			{
				"Day", "Dzień", "Dag", "Dag", "Jour", "Tag", "Dag", "Dag", "Deň", "Den", "Dia", "Diena"
			},
			{
				"Night", "Noc", "Nacht", "Natt", "Nuit", "Nacht", "Nat", "Natt", "Noc", "Noc", "Noite", "Naktis"
			},
			{
				"Sunset", "Zachód słońca", "Zonsondergang", "Solnedgang", "Matin", "Sonnenuntergang", "Solnedgang", "Solnedgång", "Západ Slnka", "Západ slunce", "Pôr do Sol", "Saulėlydis"
			},
			{
				"Transparent", "Przezroczyste", "Doorzichtig", "Gjennomsiktig", "Transparent", "Transparent", "Gennemsigtig", "Genomskinlig", "Priehľadný", "Průhledné", "Transparente", "Peršviečiamas"
			},
			{
				"Animation", "Animacja", "Animatie", "Animasjon", "Animation", "Animation", "Animation", "Animation", "Animácia", "Animace", "Animação", "Animacija"
			},
			{
				"Speed:", "Szybkość:", "Snelheid:", "Hastighet:", "Vitesse:", "Geschwindigkeit:", "Fart:", "Hastighet:", "Rýchlosť:", "Rychlost:", "Velocidade:", "Greitis:"
			},
			{
				"Position", "Pozycja", "Positie", "Stilling", "Position", "Position", "Position", "Position", "Pozícia", "Pozice", "Posição", "Pozicija"
			},
			{
				"Play", "Odtwarzaj", "Speel af", "Spill av", "Activer", "Animation", "Start", "Spela", "Hrať", "Přehrát", "Play", "Paleisti"
			},
			{
				"Background", "Tło", "Achtergrond", "Bakgrunn", "Fonds", "Hintergrund", "Baggrund", "Bakrund", "Pozadie", "Pozadí", "Plano de fundo", "Fonas"
			},
			{
				"Perspective", "Perspektywa", "Perspectief", "Perspektiv", "Perspective", "Perspektive", "Perspektiv", "Perspektiv", "Perspektíva", "Perspektiva", "Perspectiva", "Perspektyva"
			},
			{
				"Save image as...", "Zapisz obraz jako...", "Sla afbeelding op als...", "Lagre bilde som...", "Sauvegarder l'image...", "Bild speichern als...", "Gem billed som...", "Spara bild som...", "Uložiť obrázok...", "Uložit obrázek jako...", "Salvar imagem como...", "Išsaugoti paveiksliuką kaip..."
			},
			{
				"Save skin as...", "Zapisz skórkę...", "Sla skin op als...", "Lagre skin som...", "Sauvegarder texture...", "Skin speichern als...", "Gem skin som...", "Spara skin som...", "Uložiť kožu...", "Uložit skin jako...", "Salvar skin como...", "Išsaugoti odelę kaip..."
			},
			{
				"Toolbars", "Paski narzędzi", "Werkbalken", "Verktøylinjer", "Barre d'outils", "Werkzeugleisten", "Værktøjslinjer", "Verktygslåda", "Panely nástrojov", "Nástroje", "Ferramentas", "Įrankių juostos"
			},
			{
				"Show username", "Pokaż nazwę użytkownika", "Laat gebruikersnaam zien", "Vis brukernavn", "Montrer le nom d'utilisateur", "Benutzername anzeigen", "Vis bruger navn", "Visa användarnamn", "Zobraziť hráčové meno", "Zobrazit uživatelské jméno", "Mostrar nickname", "Rodyti vartotojo vardą"
			},
			{
				"About", "O programie", "Over", "Om", "A propos de...", "Über", "Om", "Om", "O aplikácii", "O aplikaci...", "Sobre", "Apie"
			},
			{
				"Close", "Zamknij", "Sluiten", "Lukk", "Fermer", "Schliessen", "Luk", "Stäng", "Zatvoriť", "Zavřít", "Fechar", "Uždaryti"
			},
			{
				"Dock", "Dokowanie", "Dock", "Forankring", "Banc", "Docken", "Dokken", "Docka", "Panel", "Umístění panelu", "Agrupar", "Sumažinti"
			},
			{
				"Top", "Góra", "Top", "Topp", "Haut", "Oben", "Top", "Topp", "Vrch", "Nahoře", "Cima", "Viršus"
			},
			{
				"Bottom", "Dół", "Onder", "Bunn", "Bas", "Unten", "Bund", "Botten", "Spodok", "Dole", "Baixo", "Apačia"
			},
			{
				"Left", "Z lewej", "Links", "Venstre", "Gauche", "Links", "Venstre", "Vänster", "Doľava", "Vlevo", "Esquerda", "Kairė"
			},
			{
				"Right", "Z prawej", "Rechts", "Høyre", "Droite", "Rechts", "Højre", "Höger", "Doprava", "Vpravo", "Direita", "Dešinė"
			},
			{
				"About", "O", "Over", "Om", "A propos", "Über", "Om", "Om", "O", "O", "Sobre", "Apie"
			},
			{
				"Version", "Wersja", "Versie", "Versjon", "Version", "Version", "Version", "Version", "Verzia", "Verze", "Versão", "Versija"
			},
			{
				"Developed by", "Wykonał", "Ontwikkeld door", "Utviklet av", "Developé par", "Entwickelt von", "Lavet af", "Utvecklad av", "Vyvinutý pomocou", "Vyvinul", "Desenvolvido por", "Sukurta"
			},
			{
				"Translated by", "Przetłumaczył", "Vertaald door", "Oversatt av", "Traduction par", "Übersetzt von", "Oversat af", "Översatt av", "Prekladal", "Přeložil", "Traduzido por", "Išvertė"
			},
			{
				"Minecraft Skin Viewer is a simple tool that can display any Minecraft skin.", "Minecraft Skin Viewer to proste narzędzie do wyświetlania skórek z Minecrafta.", "Minecraft Skin Viewer is een simpele tool dat elke Minecraft skin kan laten zien.", "Minecraft Skin Viewer er et enkelt verktøy som kan vise alle Minecraft skins.", "Minecraft Skin Viewer est un outil simple qui peut montrer n'importe quelle texture d'utilisateur.", "Minecraft Skin Viewer ist ein einfaches Programm, welches jeden Minecraft Spielerskin anzeigen kann.", "Minecraft Skin Viewer er et simpelt værktøj der kan vise alle Minecraft skins.", "Minecraft Skin Viewer är ett enkelt verktyg som kan visa alla Minecraft skins.", "Minecraft skin Viewer je jednoduchý nástroj, ktorý vie zobraziť každú Minecraftovú kožu.", "Minecraft Skin Viewer je jednoduchý nástroj pro zobrazení jakéhokoli skinu ze hry Minecraft.", "Minecraft Skin Viwer é uma ferramenta simples que pode mostrar qualquer skin de Minecraft.", "Minecraft Skin Viewer yra paprastas įrankis kuris gali parodyti betkokią Minecraft odelę (skin)."
			}
		};

		/// <summary>
		/// Holds one entry per language column, in the same order as row 0 of the table, and is
		/// read with the same languageIndex. Adding a column to the table therefore needs an entry
		/// here at the matching position; a shorter array makes TranslatorName throw
		/// IndexOutOfRangeException for the columns it lacks.
		/// </summary>
		private static string[] translatorName =
		{
			"", "", "tulipfan07", "FjordRider", "Crepe1/Crepe2", "Brezel88", "NordicOwl", "SvenK", "tatra4410", "Jan Novak (jnov3)", "Paulo Silva (Ventania)", "amber77"
		};

		/// <summary>
		/// Column of the chosen language; written only by the static constructor, and its initial 0
		/// selects English whenever no column matches the culture.
		/// </summary>
		private static int languageIndex = 0;

		/// <summary>
		/// Finds the first column whose row 0 lists the two-letter language code of the UI culture,
		/// for example "nb-NO" gives "nb", which matches column 3 ("no nb nn"). The search stops at
		/// the first match, so a code repeated in two columns always resolves to the earlier one.
		/// </summary>
		static Strings()
		{
			// The two-letter language code is never empty; the invariant culture's "iv" matches no
			// column, so it falls back to English. ToLower follows the current culture's casing rules.
			string culture = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToLower();
			// GetLength(1) is the column count, 12, so i walks the languages; GetLength(0) would
			// walk the 43 phrase rows instead.
			for (int i = 0; i < stringMatrix.GetLength(1); i++)
			{
				// One column may claim several codes separated by single spaces: column 3 splits
				// into "no", "nb" and "nn", so Norwegian under any of these codes shares one set
				// of strings.
				string[] langs = stringMatrix[0, i].Split(' ');
				for (int j = 0; j < langs.Length; j++)
				{
					// Only the language code is compared, so regional variants share one
					// column, for example "pt-BR" and "pt-PT" both select column 10.
					if (culture.Equals(langs[j]))
					{
						// Store the column and stop at the first hit; for "da", columns 0 to 5
						// fail to match and the index becomes 6.
						languageIndex = i;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Each property reads a fixed row at the chosen column; with a Polish UI culture,
		/// languageIndex is 1 and this returns "Skórka użytkownika".
		/// </summary>
		public static string UserSkin
		{
			get { return stringMatrix[1, languageIndex]; }
		}

		public static string Username
		{
			get { return stringMatrix[2, languageIndex]; }
		}

		public static string ShowSkin
		{
			get { return stringMatrix[3, languageIndex]; }
		}

		public static string SkinFile
		{
			get { return stringMatrix[4, languageIndex]; }
		}

		/// <summary>
		/// Inside this class the bare name File refers to this property, so code here that needs
		/// System.IO.File must qualify it.
		/// </summary>
		public static string File
		{
			get { return stringMatrix[5, languageIndex]; }
		}

		public static string Browse
		{
			get { return stringMatrix[6, languageIndex]; }
		}

		public static string Positions
		{
			get { return stringMatrix[7, languageIndex]; }
		}

		public static string Default
		{
			get { return stringMatrix[8, languageIndex]; }
		}

		public static string Outstretched
		{
			get { return stringMatrix[9, languageIndex]; }
		}

		public static string Walking
		{
			get { return stringMatrix[10, languageIndex]; }
		}

		public static string Running
		{
			get { return stringMatrix[11, languageIndex]; }
		}

		public static string Sitting
		{
			get { return stringMatrix[12, languageIndex]; }
		}

		public static string Zombie
		{
			get { return stringMatrix[13, languageIndex]; }
		}

		public static string Backgrounds
		{
			get { return stringMatrix[14, languageIndex]; }
		}

		public static string LightStone
		{
			get { return stringMatrix[15, languageIndex]; }
		}

		public static string DarkStone
		{
			get { return stringMatrix[16, languageIndex]; }
		}

		public static string Day
		{
			get { return stringMatrix[17, languageIndex]; }
		}

		public static string Night
		{
			get { return stringMatrix[18, languageIndex]; }
		}

		public static string Sunset
		{
			get { return stringMatrix[19, languageIndex]; }
		}

		public static string Transparent
		{
			get { return stringMatrix[20, languageIndex]; }
		}

		public static string Animation
		{
			get { return stringMatrix[21, languageIndex]; }
		}

		public static string Speed
		{
			get { return stringMatrix[22, languageIndex]; }
		}

		/// <summary>
		/// Row 23 is separate from the Positions row 7 used for the plural heading, so the two can
		/// be translated differently, as "Pozycja" and "Pozycje" in Polish.
		/// </summary>
		public static string Position
		{
			get { return stringMatrix[23, languageIndex]; }
		}

		public static string Play
		{
			get { return stringMatrix[24, languageIndex]; }
		}

		/// <summary>
		/// Row 25 is distinct from the Backgrounds row 14; in some columns the two hold the same
		/// text, such as "Fonds" in French, but each property must keep its own row.
		/// </summary>
		public static string Background
		{
			get { return stringMatrix[25, languageIndex]; }
		}

		public static string Perspective
		{
			get { return stringMatrix[26, languageIndex]; }
		}

		public static string SaveImageAs
		{
			get { return stringMatrix[27, languageIndex]; }
		}

		public static string SaveSkinAs
		{
			get { return stringMatrix[28, languageIndex]; }
		}

		public static string Toolbars
		{
			get { return stringMatrix[29, languageIndex]; }
		}

		public static string ShowUsername
		{
			get { return stringMatrix[30, languageIndex]; }
		}

		/// <summary>
		/// Row 31 and AboutTitle's row 38 both read "About" in English but differ elsewhere, for
		/// example "O programie" against "O" in Polish, so the two are not interchangeable.
		/// </summary>
		public static string About
		{
			get { return stringMatrix[31, languageIndex]; }
		}

		public static string Close
		{
			get { return stringMatrix[32, languageIndex]; }
		}

		public static string Dock
		{
			get { return stringMatrix[33, languageIndex]; }
		}

		public static string Top
		{
			get { return stringMatrix[34, languageIndex]; }
		}

		public static string Bottom
		{
			get { return stringMatrix[35, languageIndex]; }
		}

		public static string Left
		{
			get { return stringMatrix[36, languageIndex]; }
		}

		public static string Right
		{
			get { return stringMatrix[37, languageIndex]; }
		}

		public static string AboutTitle
		{
			get { return stringMatrix[38, languageIndex]; }
		}

		public static string Version
		{
			get { return stringMatrix[39, languageIndex]; }
		}

		public static string DevelopedBy
		{
			get { return stringMatrix[40, languageIndex]; }
		}

		public static string TranslatedBy
		{
			get { return stringMatrix[41, languageIndex]; }
		}

		/// <summary>
		/// Row 42 is the last row of the table; a phrase appended as row 43 needs its own property
		/// reading index 43.
		/// </summary>
		public static string Description
		{
			get { return stringMatrix[42, languageIndex]; }
		}

		/// <summary>
		/// Reads the parallel translatorName array rather than the table, but with the same column,
		/// so its entry belongs to the same language as every other property's text.
		/// </summary>
		public static string TranslatorName
		{
			get { return translatorName[languageIndex]; }
		}

	}
}
