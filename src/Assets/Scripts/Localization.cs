/*
 * Supplies the game's UI text in two languages through two classes that implement ILocalization,
 * where each property returns a fixed string literal. GlobalManager.Locale holds the active
 * instance, which is English by default. The menu buttons replace it with a new instance of either
 * class. GameModeManager reads these properties in UpdateLabels and ChangeSoundState to fill its
 * Text components, so a language switch reaches that screen's labels only when they are read
 * again. A property added to one class needs a matching one in the other, since callers read both
 * through the interface.
 */
using System;

namespace Assets.Scripts
{
    /// <summary>
    /// Russian text set whose properties match LocalizationEng's one for one; Buttons.SetRus
    /// installs a fresh instance as the global locale.
    /// </summary>
    public class LocalizationRus : ILocalization
    {
        public string NewGame
        {
            get
            {
                return "НОВАЯ ИГРА";
            }
        }

        public string Score
        {
            get
            {
                return "СЧЕТ";
            }
        }

        /// <summary>
        /// Heading for the lives counter only; GameModeManager writes the number itself into a
        /// separate Text.
        /// </summary>
        public string Lifes
        {
            get
            {
                return "ЖИЗНИ";
            }
        }

        public string NextShip
        {
            get
            {
                return "СЛЕД. ШАТТЛ";
            }
        }

        public string Pause
        {
            get
            {
                return "ПАУЗА";
            }
        }

        /// <summary>
        /// GameModeManager picks SoundOn or SoundOff from AudioListener.volume: a volume below 1
        /// shows SoundOff, otherwise SoundOn.
        /// </summary>
        public string SoundOn
        {
            get
            {
                return "ЗВУК: ВКЛ";
            }
        }

        public string SoundOff
        {
            get
            {
                return "ЗВУК: ВЫКЛ";
            }
        }

        public string Continue
        {
            get
            {
                return "ПРОДОЛЖИТЬ";
            }
        }

        public string Exit
        {
            get
            {
                return "ВЫХОД";
            }
        }
        public string GameOver
        {
            get
            {
                return "ИГРА ОКОНЧЕНА";
            }
        }

        /// <summary>
        /// Ends in a colon because the final score goes into its own Text object rather than being
        /// appended to this string.
        /// </summary>
        public string YouScore
        {
            get
            {
                return "Твой счет:";
            }
        }

        public string AreYouSureLabel
        {
            get
            {
                return "ВЫ УВЕРЕНЫ?";
            }
        }

        public string Yes
        {
            get
            {
                return "ДА";
            }
        }

        public string No
        {
            get
            {
                return "НЕТ";
            }
        }

        /// <summary>
        /// Shown as the placeholder of the name field on the game-over window; whatever the player
        /// types there is saved with the score.
        /// </summary>
        public string EnterYourName
        {
            get
            {
                return "Введите ваше имя...";
            }
        }

        public string TopScores
        {
            get
            {
                return "ТОП ИГРОКОВ";
            }
        }

        public string PlayerName
        {
            get
            {
                return "ИМЯ";
            }
        }

        /// <summary>
        /// GameModeManager uses this twice, as the how-to-play button text and as the caption of
        /// that panel.
        /// </summary>
        public string HowPlay
        {
            get
            {
                return "КАК ИГРАТЬ";
            }
        }

        /// <summary>
        /// Rule 5 matches the game: one life per ten ships and five starting lives; update it if
        /// ScorePerShip, RewardScore or the starting lives change.
        /// </summary>
        public string HowPlayText
        {
            get
            {
                // Five numbered rules joined with Environment.NewLine, so the break sequence
                // follows the running platform and the Text component shows each rule on its own
                // line.
                return "1. Направление полета корабля отображается на правой панели" + Environment.NewLine + "2. Нажмите для добавления корабля" + Environment.NewLine + "3. Необходимо избегать столкновений кораблей" + Environment.NewLine + "4. Очки прибавляются при добавлении корабля" + Environment.NewLine + "5. За каждые десять кораблей вы получаете дополнительную жизнь. Изначально только пять жизней";
            }
        }
    }

    /// <summary>
    /// English text set and the initial value of GlobalManager.Locale, so it stays in use until a
    /// language button calls SetRus.
    /// </summary>
    public class LocalizationEng : ILocalization
    {
        public string NewGame
        {
            get
            {
                return "NEW GAME";
            }
        }

        public string Score
        {
            get
            {
                return "SCORE";
            }
        }

        public string Lifes
        {
            get
            {
                return "LIFES";
            }
        }

        public string NextShip
        {
            get
            {
                return "NEXT SHIP";
            }
        }

        public string Pause
        {
            get
            {
                return "PAUSE";
            }
        }

        public string SoundOn
        {
            get
            {
                return "SOUND: ON";
            }
        }

        public string SoundOff
        {
            get
            {
                return "SOUND: OFF";
            }
        }

        public string Continue
        {
            get
            {
                return "CONTINUE";
            }
        }

        public string Exit
        {
            get
            {
                return "EXIT";
            }
        }

        public string GameOver
        {
            get
            {
                return "GAME OVER";
            }
        }

        public string YouScore
        {
            get
            {
                return "You score:";
            }
        }

        public string AreYouSureLabel
        {
            get
            {
                return "ARE YOU SURE?";
            }
        }

        public string Yes
        {
            get
            {
                return "YES";
            }
        }

        public string No
        {
            get
            {
                return "NO";
            }
        }

        public string EnterYourName
        {
            get
            {
                return "Enter your name...";
            }
        }

        public string TopScores
        {
            get
            {
                return "TOP SCORES";
            }
        }

        public string PlayerName
        {
            get
            {
                return "NAME";
            }
        }

        public string HowPlay
        {
            get
            {
                return "HOW TO PLAY";
            }
        }

        /// <summary>
        /// Rule 5 repeats numbers set in GameModeManager: 100 points per ship with a life at every
        /// multiple of 1000 gives one life per ten ships, and 5 is the starting value of _lifes;
        /// changing those values leaves this text out of date.
        /// </summary>
        public string HowPlayText
        {
            get
            {
                return "1. The direction of ship's moving you can see at the right panel" + Environment.NewLine + "2. Tap on the screen to add ship" + Environment.NewLine + "3. You should to avoid ships collisions" + Environment.NewLine + "4. You earn score then you add new ship" + Environment.NewLine + "5. Every ten ships you get an extra life.Basically you have only five lifes";
            }
        }
    }
}
