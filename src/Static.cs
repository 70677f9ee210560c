/// <summary>
/// The hero table and the parts of a random hero name. One entry a hero: HeroType is the force
/// that makes a "WuJiang", HeroType02 the wit that makes a "MouShi"; GameManager keeps the larger.
/// </summary>
public static class Static
{
    public static string[] name1 = { "张", "王", "李", "赵", "刘", "陈", "杨", "黄" };
    public static string[] name2 = { "平", "安", "勇", "武", "德", "贤", "信", "义", "仁", "智" };

    public static string[] HeroName = { "关羽", "张飞", "赵云", "马超", "黄忠", "吕布", "典韦", "许褚", "诸葛亮", "司马懿", "周瑜", "郭嘉", "庞统", "陆逊" };
    public static int[] HeroType = { 95, 96, 94, 94, 91, 100, 95, 93, 38, 63, 71, 15, 34, 69 };
    public static int[] HeroType02 = { 75, 30, 76, 44, 60, 26, 35, 36, 100, 98, 97, 97, 96, 95 };
}
