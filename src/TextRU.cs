/*
 * Russian UI strings kept in a static array that Awake fills, so they can be read by index without
 * holding the component.
 */
using System;
using UnityEngine;

public class TextRU : MonoBehaviour
{
    /// <summary>
    /// Twenty slots, of which Awake fills 0 to 17, leaving 18 and 19 null. Each numbered label
    /// below sits one under its array index; for example, label 9 marks RemText[10].
    /// </summary>
    public static string[] RemText = new string[20];
    /// <summary>
    /// The key-help entry uses rich-text color tags, which show as grey only in text components
    /// with rich text enabled.
    /// </summary>
    void Awake()
    {
        //0
        RemText[0] = String.Empty;
        // 0 Game Over
        RemText[1] = "Игра Окончена";

        // 1 Cave Restart
        RemText[2] = "Загрузить сохранение";

        // 2 New Game
        RemText[3] = "Новая Игра";

        // 3 Download Level
        RemText[4] = "Загрузить игру";

        // 4 Help / Settings
        RemText[5] = "Помощь / Настройки";

        // 5 Back In Game
        RemText[6] = "Вернуться в Игру";

        // 6 Quit Game
        RemText[7] = "Выйти из Игры";

        // 7 Main Menu
        RemText[8] = "Главное Меню";

        // 8 Mouse Sensitivity
        RemText[9] = "Чувствительность Мыши";

        // 9 Назначение клавиш
        RemText[10] = "Передвижение  -  <color=grey> W.S.D.A. </color>\n Прыжок  -  <color=grey> Пробел </color>\n Поднять / Опустить предмет  -  <color=grey> F </color> \n Взаимодействие с объектом  -  <color=grey> E </color>\n Фонарик  -  <color=grey> L / ПКМ </color> ";

        //10 closs button
        RemText[11] = "Закрыть";

        //11 HOW TO play PAUSE MENU
        RemText[12] = "ПОМОШЬ / НАСТРОЙКИ";

        //12 invertmouse
        RemText[13] = "Инверсия Мышь";

        //13 story Pauseemonu +
        RemText[14] = "СПАСЕНИЕ ОТ ГРЕЗ";
        // Entries 14 and 15 hold the story title and body; \n breaks lines, and a double break
        // separates paragraphs.
        RemText[15] = "Злой колдун Часовщик усыпил вашего младшего брата и сломал часы чтобы они не могли идти. \n Теперь сон для вашего братика будет длиться вечность.  \n \n Чтобы пробудить брата  вам необходимо найти все детали и починить часы. \n Только тогда чары часовщика  спадут и ваш брат проснется. \n \n У вас 4 часа.  За каждый час вы должны найти несколько деталей.  Избегайте помощников часовщика, они будут охотиться за вами, чтобы помешать. \n \n Удачи вам в спасении брата от чар часовщика.";

        //14 PLAY
        RemText[16] = "ПРОДОЛЖИТЬ > >";

        //15 Присесть
        RemText[17] = "Присесть";
    }
}
