/*
 * Stand-in for the bot host's game-language enum: the client languages that the shared texts are
 * written in.
 */
namespace ff14bot.Enums;

public enum Language
{
    Eng,
    Jap,
    Fre,
    Ger,
    Chs,
    Cht,
}
