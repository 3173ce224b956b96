/// <summary>
/// Keeps the briefing for every level in one static table: list is a 4 by 30 grid of Briefing
/// objects, with worlds as rows and levels as columns. Each cell names a lecturer and two
/// listeners, and holds an array of Lecture entries, each pairing a desk object with a localized
/// title and body text. The field initializer builds the table once, when the class is first used.
/// Two public static integers sit beside it as shared, writable state, starting at 0 and 1. Nothing
/// in this class reads or changes those integers, so callers decide when they are set and read.
/// </summary>
public class AllBriefing
{
    /// <summary>
    /// Starts at 0, which is a valid first index into list, whose first dimension runs from 0 to 3.
    /// The field is public, static and writable, so every caller shares one value, and this class
    /// never bounds it. A value outside 0 to 3 used as the first index of list would throw
    /// IndexOutOfRangeException.
    /// </summary>
    public static int currentLocation = 0;
    /// <summary>
    /// Starts at 1, not 0. The Level labels in list count from 1 while its columns count from 0, so
    /// Level n sits at column n − 1. A number counted like those labels needs 1 subtracted before
    /// it indexes list; for example, Level 30 is column 29, and 30 itself would throw
    /// IndexOutOfRangeException.
    /// </summary>
    public static int currentBriefing = 1;

    /// <summary>
    /// Rectangular [world, level] grid. C# requires every row of this initializer to have the same
    /// length, so a new level must be added to all four rows, the placeholder row included. Columns
    /// count from 0, so list[1, 9] is World 1 Level 10, the Dracula boss. Each LocalizedText takes
    /// ten strings in a fixed slot order: English, German, French, Spanish, Italian, Russian, a
    /// seventh slot left empty here, Korean, Japanese and Chinese. Body texts begin with "\n" and
    /// carry hand-placed line breaks. Row 3 cells after the first pass null instead of a Lecture
    /// array. The field is not readonly, so a replaced cell is seen by every reader.
    /// </summary>
    public static Briefing[,] list = new Briefing[,]
    {
        // World 0
        {
            // Level 1
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.NO, LISTENER_2.NO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nThe zombies are just \ninsatiable. Don't let them \nnear the seeds!", "\nDie Zombies sind einfach \nunersättlich. Lass sie nicht \nin die Nähe des Saatgutes!", "\nLes zombies sont d'éternels \ninsatisfaits. Ne les laissez pas \ns'approcher des graines !", "\nLos zombis son insaciables. \n¡No dejes que se acerquen \na las semillas!", "\nGli zombi sono insaziabili. \nNon lasciarli avvicinare ai semi!", "\nЭти зомби просто ненасытны. \nНе подпускайте их к семенам!", "", "\n좀비는 만족할 줄을 모르죠. \n씨앗 가까이에 다가가지 \n못하게 하세요!", "\nゾンビは強欲です。\nやつらを種に近づけては\nならない！", "\n僵尸就是贪得无厌。别让他们靠近种子！")),
            }),
            // Level 2
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.NO, LISTENER_2.NO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_RELEASE_TOMATOS, new LocalizedText("Rescuing", "Rettung", "Sauvetage", "Rescate", "Salvataggio", "Освобождение", "", "구출", "救助", "营救"), new LocalizedText("\nFurther reinforcements \nspotted. Destroy the cage \nto release a fellow soldier.", "\nWeitere Verstärkungen \ngesichtet. Zerstöre den Käfig, \num einen Kameraden zu befreien.", "\nRenforts supplémentaires \nrepérés. Détruisez la cage \npour libérer un soldat.", "\nSe han visto refuerzos \nadicionales. Destruye la jaula \npara liberar a otro soldado.", "\nAbbiamo individuato altri \nrinforzi. Distruggi la gabbia \nper liberare il soldato alleato.", "\nОбнаружено будущее \nподкрепление. Разрушь клетку, \nосвободи соратника!", "", "\n추가 지원 병력을 발견했습니다. \n전우들을 구출하려면 \n우리를 파괴하세요.", "\n更なる援軍を突き止めました。\n仲間の兵士を解放するため、\nケージを破壊する。", "\n发现更多援军。\n摧毁笼子，释放战友")),
            }),
            // Level 3
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.NO, LISTENER_2.NO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nThe zombies have regrouped \nand are lurching toward \nthe seeds. Prepare for an attack!", "\nDie Zombies haben sich neu \ngruppiert und torkeln auf das \nSaatgut zu. Bereite dich auf \neinen Angriff vor!", "\nLes zombies se sont regroupés \net se dirigent vers les graines. \nPréparez-vous à l'attaque !", "\nLos zombis se han reagrupado y \nse tambalean hacia las semillas. \n¡Prepárate para un ataque!", "\nGli zombi si sono raggruppati \ne si stanno dirigendo verso \ni semi. Preparati per un attacco!", "\nЗомби сгруппировались и\nснова тянутся к семенам.\nГотовьтесь к атаке!", "", "\n좀비들이 전열을 가다듬고 씨앗을 \n향해 다가오네요. 공격 준비!", "\nゾンビ達が再びグルー\nプになって種を狙って来ている。\n攻撃の準備を！", "\n僵尸进行了重新部署，\n 正朝着种子的方向前进！ \n为攻击做准备！")),
            }),
            // Level 4
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.NO, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_BODYGUARD, new LocalizedText("Bodyguard", "Bodyguard", "Garde", "Guardaespaldas", "Guardia del corpo", "Телохранитель", "", "호위", "ボディーガード", "保护"), new LocalizedText("\nCarrot squad ventured a daring \nescape! Don't let them die! \nAccepted losses - 2 soldiers.", "\nDie Karotten-Squad hat einen \nAusbruch versucht! Lass sie \nnicht sterben! Akzeptierte \nVerluste – 2 Soldaten.", "\nL'escouade des carottes tente \nde s'évader ! Aidez-les ! \nPertes acceptables : 2 soldats.", "\n¡El escuadrón zanahoria se ha \narriesgado a una fuga audaz! \n¡No dejes que mueran! \nBajas aceptadas: 2 soldados.", "\nLa squadra Carota ha \ntentato una fuga coraggiosa! \nNon lasciarli morire! \nPerdite accettate: 2 soldati.", "\nОтряд морковок затеял дерзкий \nпобег! Не дайте им погибнуть! \nДопустимые потери – 2 бойца.", "", "\n당근 부대가 위험한 탈출을 \n감행중이네요! \n그들을 구하세요! \n허용 손실 - 병사 2명.", "\nにんじん班は大胆な脱出を敢行した！ \n彼らを死なせてはならない！\n損失可能－兵士2人。", "\n胡萝卜小分队冒险逃脱了！ \n别让他们牺牲！ \n可接受伤员-2个士兵")),
            }),
            // Level 5
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.NO, LISTENER_2.NO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nZombies don't listen too good. \nYou have to show them who's \nthe boss!", "\nZombies hören nicht sonderlich \ngut. Du musst ihnen zeigen, \nwer hier der Boss ist!", "\nLes zombies n'écoutent jamais. \nIl va falloir leur montrer \nqui est le patron !", "\nLos zombis no escuchan muy \nbien. ¡Tienes que demostrarles \nquién manda!", "\nAgli zombi non piace \nascoltare, ma bisogna \ndimostrargli chi comanda!", "\nЗомби намеков не понимают. \nОбъясните им наглядно, кто \nна грядке хозяин!", "", "\n좀비들은 잘 듣지를 못하는군요. \n누가 보스인지 알려줘야 겠네요!", "\nゾンビ達がいうことを聞かない。 \n誰がボスか証明しよう！", "\n僵尸的耳朵不太好使。\n你要让他看看， \n谁才是老大！")),
            }),
            // Level 6
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.NO, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_RELEASE_PUMPKIN, new LocalizedText("Rescuing", "Rettung", "Sauvetage", "Rescate", "Salvataggio", "Освобождение", "", "구출", "救助", "营救"), new LocalizedText("\nRescue Pumpkin before \nthe zombies cut him up \nfor Halloween!", "\nRette den Kürbis, bevor \ndie Zombies ihn für \nHalloween zerschnippeln!", "\nSauvez la citrouille avant \nque les zombies ne la relooke \npour Halloween !", "\n¡Rescata a la Calabaza antes \nde que los zombis la corten \npara Halloween!", "\nSalva Zucca prima che gli \nzombi lo concino per le feste... \ndi Halloween!", "\nВыручите Тыкву, пока зомби \nне устроили ему Хэллоуин!", "", "\n좀비들이 할로윈 축제를 위해 \n호박을 토막내기 \n전에 구출하세요!", "\nゾンビ達がハローウィン用に\n取ってしまう前に\nかぼちゃを助けよう！", "\n拯救南瓜，以免 僵尸把它 收來供\n万圣节 之用！")),
            }),
            // Level 7
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.NO, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nBreak's over! \nEveryone on garden defense!", "\nDie Pause ist vorbei! \nAlle Mann zur \nGartenverteidigung!", "\nFin de la pause ! \nTout le monde en mode \ndéfense du jardin !", "\n¡Fin del descanso! \n¡Todos a defender el jardín!", "\nLa pausa è finita! \nTutti in posizione di difesa!", "\nПередышка окончена! \nВсе на защиту огорода!", "", "\n휴식 끝! 모두 정원 방어에 나서요!", "\n休憩は終わりだ！\nディフェンスの庭の皆！", "\n休息完毕！大家准备守卫花园！")),
            }),
            // Level 8
            new Briefing(0, LECTURER.CARROT, LISTENER_1.NO, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_AIRSTRIKE, new LocalizedText("Air \nThreat", "Bedrohung \nvon oben", "Menace \naérienne", "Amenaza \naérea", "Minaccia \naerea", "Воздушный \nудар", "", "공중 위협", "空の脅威", "空中威胁"), new LocalizedText("\nThe rescued carrots robbed \nthe enemy's airbase. \nLet's punish the zombies \nwith air power!!!", "\nDie geretteten Karotten haben \ndie Luftwaffenbasis des Feindes \nangegriffen. Wir strafen \ndie Zombies aus der Luft!!!", "\nLes carottes secourues se sont \nemparées de la base ennemie. \nNous allons donner une \ncorrection céleste à ces zombies !", "\nLas zanahorias rescatadas \nrobaron la base aérea \ndel enemigo. \n¡Castiguemos a los zombis \ncon la fuerza aérea!", "\nLe carote salvate hanno \nderubato la base aerea del \nnemico. Puniamo gli zombi \ncon la forza aerea!", "\nСпасенные морковки ограбили \nавиабазу противника. Накажем \nзомби при помощи авиации!!!", "", "\n구출된 당근들이 적의 \n공군기지를 털었네요. \n공군력으로 좀비들을 \n처벌하세요!!!", "\n救出されたにんじん班は敵の\n空軍基地を奪った。\n空軍力でゾンビを\nやっつけよう！", "\n得救的胡萝卜\n抢夺了敌人的空军\n基地。让我们利用\n空军惩罚一下僵尸！！！")),
            }),
            // Level 9
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.NO, LISTENER_2.NO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nThe stocks are in danger \nagain - defend those supplies!", "\nUnsere Vorräte sind wieder \nin Gefahr – verteidige sie!", "\nLes stocks sont \nde nouveau en danger. \nDéfendez les ressources !", "\nLas provisiones están \nen peligro otra vez. \n¡Defiende los suministros!", "\nLe riserve sono di nuovo \nin pericolo. Difendile!", "\nСклады опять в опасности - \nвсе на защиту припасов!", "", "\n보급품들이 다시 위험에 \n처했네요 - 물자를 지켜내세요!", "\n備蓄品が再び狙われている\n－備蓄品を守ろう！", "\n种子再次陷入危机-保卫这些物质！")),
            }),
            // Level 10
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BOSS_CAPTAIN, new LocalizedText("Captain", "Hauptmann", "Capitaine", "Capitán", "Capitano", "Капитан", "", "대장", "機長", "上尉"), new LocalizedText("\nHe is unique for being dumber \nthan any soldier in his army. \nKill him at all costs!", "\nEinzigartig, da er der dümmste \nSoldat in der Armee ist. \nTöte ihn um jeden Preis!", "\nIl est sans doute \nle soldat le plus \nabruti de sa compagnie. \nIl faut l'éliminer à tout prix !", "\nÉl es único por ser más \ntonto que cualquier \nsoldado de su ejército. \n¡Mátalo cueste lo que cueste!", "\nÈ in assoluto il soldato \npiù stupido dell'esercito. \nEliminalo a ogni costo!", "\nУникален тем, что глупее \nлюбого солдата своей армии. \nУбить любой ценой!", "", "\n그는 군대 병사 가운데 \n가장 멍청합니다. \n반드시 그를 죽이십시오.", "\n軍隊のどの兵士よりもマヌケです。\nなんとしても倒しましょう！", "\n他由于比军队中\n任何士兵都\n木讷儿显得分外\n独特。不惜\n一些代价杀死他！")),
            }),
            // Level 11
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_BODYGUARD, new LocalizedText("Bodyguard", "Bodyguard", "Garde", "Guardaespaldas", "Guardia del corpo", "Телохранитель", "", "호위", "ボディーガード", "保护"), new LocalizedText("\nThe cunning Carrots \nare escaping! Cover them! \nAccepted losses - 2 soldiers.", "\nDie cleveren Karotten sind \nauf der Flucht. Gib ihnen \nDeckung! Akzeptierte \nVerluste – 2 Soldaten.", "\nLes carottes tentent \nune évasion ! Couvrez-les ! \nPertes acceptées : 2 soldats.", "\n¡Las astutas Zanahorias \nestán escapando! ¡Cúbrelas! \nBajas aceptadas: 2 soldados.", "\nLe scaltre Carote stanno \nfuggendo! Coprile! \nPerdite accettate: 2 soldati.", "\nБегут Морковки, сверкают \nкроссовки. Прикройте их! \nДопустимые потери – 2 бойца.", "", "\n재치있는 당근들이 \n탈출중이네요! \n그들을 구해주세요! \n허용 손실 - 병사 2명.", "\n悪賢いにんじんが逃げ出した！\n彼らを援護しよう！\n損失可能－兵士2人。", "\n机灵的胡萝卜想逃走！掩护他们！ \n可接受损失-2 个士兵。")),
            }),
            // Level 12
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nNow the fight will drag on. \nStand your ground!", "\nDer Kampf zieht sich \nin die Länge. Lass dich \nnicht unterkriegen!", "\nLe combat continue. \nGardez votre position !", "\nAhora la lucha se prolongará. \n¡Resiste!", "\nLa battaglia continuerà. \nMantenere le posizioni!", "\nТеперь сражение идет без \nостановки. Держитесь!", "", "\n이제 전투가 계속될 겁니다. \n자리를 지키세요!", "\n戦いは長丁場になる。\n自衛を強化しろ！", "\n现在，战斗將延長。\n要坚守阵地！")),
            }),
            // Level 13
            new Briefing(0, LECTURER.CARROT, LISTENER_1.NO, LISTENER_2.NO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_AIRSTRIKE, new LocalizedText("Air \nThreat", "Bedrohung \nvon oben", "Menace \naérienne", "Amenaza \naérea", "Minaccia \naerea", "Воздушный \nудар", "", "공중 위협", "空の脅威", "空中威胁"), new LocalizedText("\nLet's give those zombies \nan air show that'll \nblow them away!", "\nLass uns für die Zombies eine \nFlugschau veranstalten, \ndie sie umhaut!", "\nOffrons à ces zombies \nun spectacle aérien à leur \ncouper le souffle !", "\n¡Vamos a darles a esos \nzombis un espectáculo aéreo \nque los hará desaparecer!", "\nFacciamo vedere agli zombi \nche riusciamo a distruggerli \nanche dall'alto!", "\nЗададим зомби жару! \nНачинаем атаку с воздуха!", "", "\n좀비들에게 에어쇼를 맛보게 \n해서 그들을 날려버리죠!", "\n華麗な航空ショーで\nゾンビ達を吹き飛ばして\nやろう！", "\n给这些僵尸一点颜色看看，\n打的他们落花流水！")),
            }),
            // Level 14
            new Briefing(0, LECTURER.EGGPLANT, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.ENEMY_KAMIKAZE, new LocalizedText("Sabotage", "Sabotage", "Sabotage", "Sabotaje", "Sabotaggio", "Диверсия", "", "방해", "破壊活動", "破坏"), new LocalizedText("\nNight zombie attack! \nProtect the base at all costs!", "\nZombie-Nachtangriff! \nBeschütze die Basis \num jeden Preis!", "\nAttaque nocturne des zombies ! \nProtège la base quelqu'en \nsoit le prix !", "\n¡Ataque de zombis nocturno! \n¡Protege la base \na cualquier precio!", "\nUn attacco notturno degli \nzombi! Proteggi la base \na ogni costo!", "\nНочная атака зомби! \nЗащити базу любой ценой!", "", "\n밤의 좀비 공격이에요! \n무슨 수를 써서라도 기지를 \n지키세요!", "\nナイト・ゾンビの攻撃だ！\n 何としても基地を守りきれ！", "\n黑夜僵尸袭击！不计代价保护基地！")),
            }),
            // Level 15
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_BODYGUARD, new LocalizedText("Bodyguard", "Bodyguard", "Garde", "Guardaespaldas", "Guardia del corpo", "Телохранитель", "", "호위", "ボディーガード", "保护"), new LocalizedText("\nBrave root crops have escaped! \nHelp them! We can't survive \nlosing more than 2 carrots!", "\nMutige Wurzelgemüse sind \nentkommen! Hilf ihnen! \nMehr als 2 gefallene Karotten \nkönnen wir uns nicht leisten!", "\nDe courageux tubercules ont \nréussi à s'enfuir ! Aidez-les ! \nVous ne pourrez pas survivre \nà la perte de plus de 2 carottes !", "\n¡Los valientes vegetales han \nescapado! ¡Ayúdalos! ¡No nos \npodemos permitir perder más \nde 2 zanahorias!", "\nAlcuni ortaggi coraggiosi \nsono scappati! Aiutali! \nNon possiamo farcela \nse perdiamo più di 2 carote!", "\nХрабрые корнеплоды совершили \nпобег! Помогите им! \nПотерю больше 2 морковок \nмы не переживем!", "", "\n용감한 뿌리 작물이 탈출했습니다! \n저들을 도와야 해요! \n당근을 2개 이상 잃으면 \n살아남기 어렵습니다!", "\n勇敢な根菜どもが脱走した！\n彼らを援護しよう！\nあと2人のにんじんがなくなれば、\n生存できないぞ！", "\n勇敢的块根植物逃脱了！快帮帮他们！ \n再失去 2 \n个胡萝卜我们就坚持不下去了！")),
            }),
            // Level 16
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nZombie reinforcements! \nEveryone, prepare for battle!", "\nZombieverstärkungen! \nAlle Mann klar zum Gefecht!", "\nRenforts zombies ! \nTout le monde, se prépare \npour la bataille !", "\n¡Refuerzos zombi! \n¡Preparaos todos para \nla batalla!", "\nRinforzi zombi! \nPrepararsi alla battaglia!", "\nЗомби получили подкрепление. \nВсем приготовиться к атаке!", "", "\n좀비 지원군 도착! \n모두들 전투태세를 갖추세요!", "\nゾンビの援軍！皆戦いの準備だ！", "\n僵尸援军！全体注意，准备战斗！")),
            }),
            // Level 17
            new Briefing(0, LECTURER.CARROT, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_AIRSTRIKE, new LocalizedText("Air \nThreat", "Bedrohung \nvon oben", "Menace \naérienne", "Amenaza \naérea", "Minaccia \naerea", "Воздушный \nудар", "", "공중 위협", "空の脅威", "空中威胁"), new LocalizedText("\nRequesting support from HQ! \nWe need reinforcements!", "\nFordere Unterstützung \nvom HQ an! Wir brauchen \nVerstärkungen!", "\nQG, envoyez des renforts ! \nIl nous faut des renforts !", "\n¡Solicitamos apoyo \ndel cuartel general! \n¡Necesitamos refuerzos!", "\nChiedo supporto dal Quartier \nGenerale! Ci servono rinforzi!", "\nЗапрашиваем поддержку базы! \nНам требуется подкрепление.", "", "\n지휘본부에서 지원 요청! \n지원병력이 필요해요!", "\n本部からの援護を要請する！ \n我々は援軍が必要だ！", "\n请求总部支援！我们需要援军！")),
            }),
            // Level 18
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_RELEASE_EGGPLAN, new LocalizedText("Rescuing", "Rettung", "Sauvetage", "Rescate", "Salvataggio", "Освобождение", "", "구출", "救助", "营救"), new LocalizedText("\nSoon we'll have an air \nforce! All you need to do is \nto save Eggplant.", "\nBald haben wir eine \nLuftwaffe! Dazu musst du nur \ndie Aubergine retten.", "\nBientôt nous allons \navoir une escadrille ! Il ne \nte reste qu'à sauver Aubergine.", "\n¡Pronto tendremos una \nunidad aérea! Solo tienes \nque salvar la berenjena.", "\nPresto avremo una forza \naerea! Devi solo salvare \nla Melanzana.", "\nСкоро у нас будет \nавиация! Осталось только \nспасти Баклажана.", "", "\n조만간 우리에게 공군이 생겨요! \n달걀 공장을 지켜내세요.", "\nまもなく空軍が手に入る！ \nあとはナスを救出するだけだ！", "\n很快我们就可以拥有空军了！\n你只需要把茄子解救出来。")),
            }),
            // Level 19
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nThose pushy zombies don't \nquit. Fire all guns!", "\nDiese Zombies geben \neinfach nicht auf. Feuere \naus allen Rohren!", "\nCes zombies n'abandonnent \njamais. À vos armes !", "\nEsos pesados zombis no se \nrinden. ¡Dispara todas \nlas armas!", "\nQuegli zombi insistenti \nnon mollano. Spara!", "\nНастырные зомби никак \nне уймутся. Огонь из \nвсех орудий!", "", "\n몰려드는 좀비들은 결코 멈추지 \n않아요. 모든 화력 발사!", "\nこのずうずうしい\nゾンビたちは\n諦めません。すべての\n銃を発射！", "\n這些得寸進尺的僵尸不會\n罷休的。全體開火！")),
            }),
            // Level 20
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BOSS_CAPTAIN, new LocalizedText("Captain", "Hauptmann", "Capitaine", "Capitán", "Capitano", "Капитан", "", "대장", "機長", "上尉"), new LocalizedText("\nGot you, Captain... \nAttack him now!", "\nWir haben dich, Hauptmann... \nGib ihm Saures!", "\nJe te tiens, Capitaine... \nAttaquez-le sur le champs !", "\nLe cubro, capitán... \n¡Ataque!", "\nTi abbiamo in pugno, Capitano... \nAttaccalo subito!", "\nПопался, Капитан... \nАтакуйте его немедленно!", "", "\n캡틴... 드디어 잡았군! \n모두 공격하라!", "\nよしきた、大佐... \nすぐにお前を攻撃する！", "\n遵命，上尉...现在对他发起进攻！")),
            }),
            // Level 21
            new Briefing(0, LECTURER.EGGPLANT, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.ENEMY_KAMIKAZE, new LocalizedText("Sabotage", "Sabotage", "Sabotage", "Sabotaje", "Sabotaggio", "Диверсия", "", "방해", "破壊活動", "破坏"), new LocalizedText("\nWhile our army was asleep, \nthe zombies organized \na sabotage attack. \nProtect the base! \nThe kamikazes will help you.", "\nAls unsere Armee schnarchte, \norganisierten die Zombies einen \nSabotageangriff. Beschütze die \nBasis! Die Kamikaze helfen \ndir dabei!", "\nPendant que notre armée  \ndormait les zombies ont \norganisé un sabotage. Protège \nla base ! Les kamikazes \nvont t'aider.", "\nMientras tu ejército descansaba, \nlos zombis han organizado \nun sabotaje. ¡Protege la base! \nLos kamikazes te ayudarán.", "\nMentre i nostri soldati \nriposavano, gli zombi hanno \norganizzato un'azione \ndi sabotaggio. Proteggi la base! \nI kamikaze ti aiuteranno.", "\nПока наша армия спит, зомби \nустроили диверсию. Защити \nбазу! Камикадзе тебе помогут.", "", "\n아군이 잠들어 있는 동안 좀비가 \n사보타지 공격을 시작했어요. \n기지를 지키세요! 가미가제가 \n도움이 될 것이에요.", "\n兵士が寝ているあいだ、\nゾンビ達は妨害工作を行う。\n基地を守るんだ！ \nカミカゼ達をうまく使おう。", "\n僵尸趁我们的军队还在睡觉时组织了一\n次破坏性袭击。保护基地！\n神风敢死队会帮助你。")),
            }),
            // Level 22
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nThe zombies are just \ninsatiable. Don't let them \nnear the seeds!", "\nDie Zombies sind einfach \nunersättlich. Lass sie nicht \nin die Nähe des Saatgutes!", "\nLes zombies sont d'éternels \ninsatisfaits. Ne les laissez pas \ns'approcher des graines !", "\nLos zombis son insaciables. \n¡No dejes que se acerquen \na las semillas!", "\nGli zombi sono insaziabili. \nNon lasciarli avvicinare ai semi!", "\nЭти зомби просто ненасытны. \nНе подпускайте их к семенам!", "", "\n좀비는 만족할 줄을 모르죠. \n씨앗 가까이에 다가가지 \n못하게 하세요!", "\nゾンビは強欲です。\nやつらを種に近づけては\nならない！", "\n僵尸就是贪得无厌。别让他们靠近种子！")),
            }),
            // Level 23
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_BODYGUARD, new LocalizedText("Bodyguard", "Bodyguard", "Garde", "Guardaespaldas", "Guardia del corpo", "Телохранитель", "", "호위", "ボディーガード", "保护"), new LocalizedText("\nWe need to provide cover \nfire for the carrots' escape! \nThe mission is successful if \nyou lose no more than 2 soldiers.", "\nWir müssen den Karotten \nordentlich Feuerschutz \ngeben! Wir gewinnen die Mission, \nwenn wir nicht mehr als \n2 Soldaten verlieren.", "\nVous devez couvrir la fuite \ndes carottes par le feu ! \nLa mission est réussie si vous \nne perdez pas plus de 2 soldats.", "\n¡Tenemos que cubrir a las \nzanahorias para que escapen! \nLa misión ha tenido éxito si \nno pierdes más de 2 soldados.", "\nDobbiamo supportare la fuga \ndelle carote con un massiccio \nfuoco di copertura! Per portare \na termine la missione non devi \nperdere più di 2 soldati.", "\nБегство морковок нужно \nприкрыть огнем! Операция \nудачна при потере не больше \n2 бойцов.", "", "\n당근의 탈출을 위해 엄호사격을 \n해야 합니다! 군인을 2명 \n이상 잃지 않아야 임무에 \n성공할 수 있어요.", "\nにんじん達の脱走を防ぐ \nために援護射撃が必要だ！ \n兵士の損失を2人以内に抑えれば、\nミッション成功だ。", "\n我们需要提供掩护火力协助胡萝卜逃跑！\n不要损失超过 2 \n个士兵，任务就成功了。")),
            }),
            // Level 24
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nProtect the seed sack \nfrom zombies.", "\nSchütze den Sack mit Saatgut \nvor den Zombies.", "\nProtégez le sac de semences \ndes zombies.", "\nProtege el saco de semillas \nde los zombis.", "\nProteggi i sacchi di semi \ndagli zombi.", "\nЗащитить мешки с семенами \nот зомби.", "", "\n좀비들로부터 씨앗 자루를 \n보호하세요.", "\nゾンビ達から種の袋を守ろう。", "\n保护种子袋不让僵尸夺走。")),
            }),
            // Level 25
            new Briefing(0, LECTURER.EGGPLANT, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.ENEMY_KAMIKAZE, new LocalizedText("Sabotage", "Sabotage", "Sabotage", "Sabotaje", "Sabotaggio", "Диверсия", "", "방해", "破壊活動", "破坏"), new LocalizedText("\nThe camp is in danger. \nWake up and defend it \nwith your kamikazes!", "\nDas Lager ist in Gefahr! \nWach auf, setz die Kamikaze \nzur Verteidigung ein!", "\nLe camp est en danger. \nRéveille-toi et défends-le \navec les kamikazes !", "\nEl campamento está en peligro. \nDespierta y defiéndelo con \nlos kamikazes.", "\nL'accampamento è in pericolo. \nSvegliati e difendilo \ncon i kamikaze!", "\nЛагерь в опасности. \nПросыпайся и вставай на защиту \nвместе с камикадзе!", "", "\n캠프가 위험에 처했어요. \n정신 차리고 가미가제로 \n지켜내세요!", "\n野営地は危険だ。\n目を覚まし、\nカミカゼ達と一\n緒に防御作戦を開始しよう！", "\n营地现在很危险。\n快起来用你的神风敢死队保护它！")),
            }),
            // Level 26
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nA zombie counterattack is on \nour doorstep! Pull yourself \ntogether, you need to protect \nthe seed sacks.", "\nEin Zombiegegenangriff steht \nbevor! Reiß dich zusammen, \ndu musst die Säcke mit \nSaatgut schützen.", "\nUne contre-attaque zombie est à \nnos portes ! Ressaisissez-vous, \nvous devez protéger les sacs \nde semences.", "\n¡Hay un contraataque zombi en \nnuestra puerta! Contrólate. \nTienes que proteger los sacos \nde semillas.", "\nSta arrivando un contrattacco \ndi zombi! Preparati, devi \nproteggere i sacchi di semi.", "\nКонтратака зомби не за горами. \nСоберитесь, нужно защитить \nмешки с семенами!", "", "\n좀비의 반격이 다가오네요! \n함께 뭉쳐서, 씨앗 자루를 \n지켜야 해요.", "\nゾンビ達がすぐそこまで\n来ている！冷静に対応し、\n種の袋を守らなければ\nなりません。", "\n僵尸反击来袭！\n振作起来，你需要保护种子袋！")),
            }),
            // Level 27
            new Briefing(0, LECTURER.CARROT, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_AIRSTRIKE, new LocalizedText("Air \nThreat", "Bedrohung \nvon oben", "Menace \naérienne", "Amenaza \naérea", "Minaccia \naerea", "Воздушный \nудар", "", "공중 위협", "空の脅威", "空中威胁"), new LocalizedText("\nThe rescued carrots robbed \nthe enemy's airbase. \nLet's punish the zombies \nwith air power!!!", "\nDie geretteten Karotten haben \ndie Luftwaffenbasis des Feindes \nangegriffen. Wir strafen \ndie Zombies aus der Luft!!!", "\nLes carottes secourues se sont \nemparées de la base ennemie. \nNous allons donner une \ncorrection céleste à ces zombies !", "\nLas zanahorias rescatadas \nrobaron la base aérea \ndel enemigo. \n¡Castiguemos a los zombis \ncon la fuerza aérea!", "\nLe carote salvate hanno \nderubato la base aerea del \nnemico. Puniamo gli zombi \ncon la forza aerea!", "\nСпасенные морковки ограбили \nавиабазу противника. Накажем \nзомби при помощи авиации!!!", "", "\n구출된 당근들이 적의 \n공군기지를 털었네요. \n공군력으로 좀비들을 \n처벌하세요!!!", "\n救出されたにんじん班は敵の\n空軍基地を奪った。\n空軍力でゾンビを\nやっつけよう！", "\n得救的胡萝卜\n抢夺了敌人的空军\n基地。让我们利用\n空军惩罚一下僵尸！！！")),
            }),
            // Level 28
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nThe zombies have regrouped \nand are lurching toward \nthe seeds. Prepare for an attack!", "\nDie Zombies haben sich neu \ngruppiert und torkeln auf das \nSaatgut zu. Bereite dich auf \neinen Angriff vor!", "\nLes zombies se sont regroupés \net se dirigent vers les graines. \nPréparez-vous à l'attaque !", "\nLos zombis se han reagrupado y \nse tambalean hacia las semillas. \n¡Prepárate para un ataque!", "\nGli zombi si sono raggruppati \ne si stanno dirigendo verso \ni semi. Preparati per un attacco!", "\nЗомби сгруппировались и\nснова тянутся к семенам.\nГотовьтесь к атаке!", "", "\n좀비들이 전열을 가다듬고 \n씨앗을 향해 다가오네요.\n 공격 준비!", "\nゾンビ達が再びグルー\nプになって種を狙って来ている。\n攻撃の準備を！", "\n僵尸进行了重新部署，\n正朝着种子的方向前进！\n为攻击做准备！")),
            }),
            // Level 29
            new Briefing(0, LECTURER.EGGPLANT, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.ENEMY_KAMIKAZE, new LocalizedText("Sabotage", "Sabotage", "Sabotage", "Sabotaje", "Sabotaggio", "Диверсия", "", "방해", "破壊活動", "破坏"), new LocalizedText("\nNight zombie attack! \nProtect the base at all costs!", "\nZombie-Nachtangriff! \nBeschütze die Basis \num jeden Preis!", "\nAttaque nocturne des zombies ! \nProtège la base quelqu'en \nsoit le prix !", "\n¡Ataque de zombis nocturno! \n¡Protege la base \na cualquier precio!", "\nUn attacco notturno degli \nzombi! Proteggi la base \na ogni costo!", "\nНочная атака зомби! \nЗащити базу любой ценой!", "", "\n밤의 좀비 공격이에요! \n무슨 수를 써서라도 \n기지를 지키세요!", "\nナイト・ゾンビの攻撃だ！\n何としても基地を守りきれ！", "\n黑夜僵尸袭击！不计代价保护基地！")),
            }),
            // Level 30
            new Briefing(0, LECTURER.SUNLOWER, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BOSS_CAPTAIN, new LocalizedText("Captain", "Hauptmann", "Capitaine", "Capitán", "Capitano", "Капитан", "", "대장", "機長", "上尉"), new LocalizedText("\nIt's time for the Captain \nto retire! Let's give him \nan honorable send-off – \na good kick in the ass!", "\nDer Hauptmann ist reif fürs \nAltersheim! Entlassen wir \nihn mit allen Ehren – mit einem \nsaftigen Tritt in den \nAllerwertesten!", "\nIl est temps pour le Capitaine \nde se retirer ! Renvoie-le avec \nles honneurs qui lui sont dues - \ndonne-lui un bon coup de pied \ndans le derrière !", "\n¡Ha llegado el momento de que el \ncapitán se retire! Despidámoslo \nhonorablemente, ¡con una buena \npatada en el culo!", "\nPer il Capitano è arrivato il \nmomento di appendere l'uniforme! \nDiamogli un degno commiato... \nspedendolo all'aldilà!", "\nКапитану пора в отставку! \nПроводи его с почестями - \nпинком под зад!", "", "\n캡틴이 은퇴할 시간이구나! \n명예로운 퇴장을 위해 \n엉덩이를 걷어차 버려요!", "\n大佐もそろそろ引退時だろうよ！\n 奴に心からの餞別を贈\nってやるとしよう、\nコテンパンにぶちのめしてな！", "\n上尉也该退休了！\n让我们给他来个体面的践行礼物 –\n一顿好打！")),
            })
        },
        // World 1
        {
            // Level 1
            new Briefing(1, LECTURER.SUNLOWER, LISTENER_1.NO, LISTENER_2.NO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_RELEASE_PEAS, new LocalizedText("Rescuing", "Rettung", "Sauvetage", "Rescate", "Salvataggio", "Освобождение", "", "구출", "救助", "营救"), new LocalizedText("\nRescue another soldier \nfrom captivity.", "\nRette einen anderen \nSoldaten aus der Gefangenschaft.", "\nSauvez un autre soldat \nde la captivité.", "\nRescata a otro soldado \nen cautiverio.", "\nSalva un altro soldato \ndalla prigionia.", "\nВызволите еще одного \nбойца из плена!", "", "\n포로가 된 다른 \n병사를 구출하세요.", "\n監禁下から兵士を助け出す。", "\n营救另一个被囚禁的士兵。")),
            }),
            // Level 2
            new Briefing(1, LECTURER.PEAS, LISTENER_1.NO, LISTENER_2.NO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nZombies don't listen too good. \nYou have to show them who's \nthe boss!", "\nZombies hören nicht sonderlich \ngut. Du musst ihnen zeigen, \nwer hier der Boss ist!", "\nLes zombies n'écoutent jamais. \nIl va falloir leur montrer \nqui est le patron !", "\nLos zombis no escuchan muy \nbien. ¡Tienes que demostrarles \nquién manda!", "\nAgli zombi non piace \nascoltare, ma bisogna \ndimostrargli chi comanda!", "\nЗомби намеков не понимают. \nОбъясните им наглядно, кто \nна грядке хозяин!", "", "\n좀비들은 잘 듣지를 못하는군요. \n누가 보스인지 알려줘야 겠네요!", "\nゾンビ達がいうことを聞かない。 \n誰がボスか証明しよう！", "\n僵尸的耳朵不太好使。\n你要让他看看， \n谁才是老大！")),
            }),
            // Level 3
            new Briefing(1, LECTURER.PEAS, LISTENER_1.NO, LISTENER_2.NO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_BODYGUARD, new LocalizedText("Bodyguard", "Bodyguard", "Garde", "Guardaespaldas", "Guardia del corpo", "Телохранитель", "", "호위", "ボディーガード", "保护"), new LocalizedText("\nCarrot squad ventured a daring \nescape! Don't let them die! \nAccepted losses - 2 soldiers.", "\nDie Karotten-Squad hat einen \nAusbruch versucht! Lass sie \nnicht sterben! Akzeptierte \nVerluste – 2 Soldaten.", "\nL'escouade des carottes tente \nde s'évader ! Aidez-les ! \nPertes acceptables : 2 soldats.", "\n¡El escuadrón zanahoria se ha \narriesgado a una fuga audaz! \n¡No dejes que mueran! \nBajas aceptadas: 2 soldados.", "\nLa squadra Carota ha \ntentato una fuga coraggiosa! \nNon lasciarli morire! \nPerdite accettate: 2 soldati.", "\nОтряд морковок затеял дерзкий \nпобег! Не дайте им погибнуть! \nДопустимые потери – 2 бойца.", "", "\n당근 부대가 위험한 탈출을 \n감행중이네요! \n그들을 구하세요! \n허용 손실 - 병사 2명.", "\nにんじん班は大胆な脱出を敢行した！ \n彼らを死なせてはならない！\n損失可能－兵士2人。", "\n胡萝卜小分队冒险逃脱了！ \n别让他们牺牲！ \n可接受伤员-2个士兵")),
            }),
            // Level 4
            new Briefing(1, LECTURER.PEAS, LISTENER_1.NO, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nBreak's over! \nEveryone on garden defense!", "\nDie Pause ist vorbei! \nAlle Mann zur \nGartenverteidigung!", "\nFin de la pause ! \nTout le monde en mode \ndéfense du jardin !", "\n¡Fin del descanso! \n¡Todos a defender el jardín!", "\nLa pausa è finita! \nTutti in posizione di difesa!", "\nПередышка окончена! \nВсе на защиту огорода!", "", "\n휴식 끝! 모두 정원 방어에 나서요!", "\n休憩は終わりだ！\nディフェンスの庭の皆！", "\n休息完毕！大家准备守卫花园！")),
            }),
            // Level 5
            new Briefing(1, LECTURER.PEAS, LISTENER_1.NO, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_RELEASE_CUCUMBER, new LocalizedText("Rescuing", "Rettung", "Sauvetage", "Rescate", "Salvataggio", "Освобождение", "", "구출", "救助", "营救"), new LocalizedText("\nCucumber is withering in the \ncage. Free the green!", "\nDie Gurke verwelkt im Käfig. \nFreiheit für die Grünen!", "\nLe concombre flétrit dans sa \ncage. Redonnez-lui des couleurs !", "\nEl Pepino se está marchitando \nen la jaula. ¡Libera al verde!", "\nCetriolo si sta avvizzendo \nnella sua gabbia. Liberalo!", "\nОгурец чахнет в клетке. \nСвободу зеленым!", "", "\n오이가 우리에서 시들어가네요. \n구출해주세요!", "\nきゅうりが檻の中で枯れています。\n緑を自由にしよう！", "\n笼子里的黄瓜开始枯萎了。\n释放绿色植物")),
            }),
            // Level 6
            new Briefing(1, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nThe stocks are in danger \nagain - defend those supplies!", "\nUnsere Vorräte sind wieder \nin Gefahr – verteidige sie!", "\nLes stocks sont \nde nouveau en danger. \nDéfendez les ressources !", "\nLas provisiones están \nen peligro otra vez. \n¡Defiende los suministros!", "\nLe riserve sono di nuovo \nin pericolo. Difendile!", "\nСклады опять в опасности - \nвсе на защиту припасов!", "", "\n보급품들이 다시 위험에 \n처했네요 - 물자를 지켜내세요!", "\n備蓄品が再び狙われている\n－備蓄品を守ろう！", "\n种子再次陷入危机-保卫这些物质！")),
            }),
            // Level 7
            new Briefing(1, LECTURER.CARROT, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_SUPERWEAPON, new LocalizedText("Super weapon", "Superwaffe", "Super arme", "Superarma", "Super arma", "Супероружие", "", "슈퍼 무기", "スーパーウエポン", "超级武器"), new LocalizedText("\nI'm in no mood for jokes, \nsoldier! Cover the carrots \nwhile they play around with \nthe super weapon!", "\nIch bin nicht zu Scherzen \naufgelegt, Soldat! Gib den \nKarotten Deckung, während sie \nmit der Superwaffe herumspielen!", "\nSoldat, l'heure n'est pas à la \nrigolade ! Couvre les carottes \npendant qu'elles tentent \nde maîtriser la Super arme !", "\n¡No estoy de humor para bromas, \nsoldado! ¡Cubre a las zanahorias \nmientras juegan con \nel superarma!", "\nSoldato, ora non si scherza più! \nCopri le carote finché sono \nimpegnate con la super arma!", "\nБоец, мне не до шуток! \nПрикрой морковок, пока они \nносятся с супероружием!", "", "\n농담할 시간이 없어요! \n당근이 주변에서 슈퍼 \n무기를 가지고 있는 동안 \n당근을 엄호하세요!", "\n兵士達よ、\n冗談を言っている場合ではない！ \nにんじん達がばかな\nマネをしないように、\nスーパーウエポン\nで彼らを援護してくれ！", "\n士兵，我现在可没心情开玩笑！\n胡萝卜们在研究超级武器\n的时候掩护他们！")),
            }),
            // Level 8
            new Briefing(1, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_RELEASE_CORN, new LocalizedText("Rescuing", "Rettung", "Sauvetage", "Rescate", "Salvataggio", "Освобождение", "", "구출", "救助", "营救"), new LocalizedText("\nMighty Corn, you shall \nbe free again soon!", "\nMächtiger Mais, bald \nbist du wieder frei!", "\nPuissant Maïs, tu seras \nbientôt à nouveau libre !", "\nGran Maíz, ¡pronto \nserás libre de nuevo!", "\nPotente Mais, presto \nsarai di nuovo libero!", "\nВеликий Кукуруза, \nскоро ты будешь свободен!", "", "\n멋진 옥수수, 곧 자유를 \n되찾게 될 거예요!", "\n巨大とうもろこし、\n君はもうすぐまた自由になる！", "\n了不起的玉米，\n你很快就会重获自由了！")),
            }),
            // Level 9
            new Briefing(1, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nNow the fight will drag on. \nStand your ground!", "\nDer Kampf zieht sich \nin die Länge. Lass dich \nnicht unterkriegen!", "\nLe combat continue. \nGardez votre position !", "\nAhora la lucha se prolongará. \n¡Resiste!", "\nLa battaglia continuerà. \nMantenere le posizioni!", "\nТеперь сражение идет без \nостановки. Держитесь!", "", "\n이제 전투가 계속될 겁니다. \n자리를 지키세요!", "\n戦いは長丁場になる。\n自衛を強化しろ！", "\n现在，战斗將延長。\n要坚守阵地！")),
            }),
            // Level 10
            new Briefing(1, LECTURER.CARROT, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BOSS_DRAKULA, new LocalizedText("Dracula", "Dracula", "Dracula", "Drácula", "Dracula", "Дракула", "", "드라큘라", "吸血鬼", "德古拉"), new LocalizedText("\nGet ready for a tough battle: \nDracula's here! Only carrots \ncan defeat him.", "\nMach dich für eine gnadenlose \nSchlacht bereit: Dracula kommt! \nNur Karotten können \nihn aufhalten.", "\nPrépare-toi à une nouvelle \nbataille féroce : Dracula \nest là ! Seules le carottes \nsont capables de le vaincre.", "\nPrepárate para una dura \nbatalla: ¡Ha llegado Drácula! \nSolo las zanahorias pueden \nacabar con él.", "\nPreparati per uno scontro \nimpegnativo: è arrivato \nDracula! Solo le carote \npossono sconfiggerlo.", "\nГотовься к трудной битве: \nк нам заявился Дракула! \nТолько морковкам под \nсилу победить его.", "", "\n힘겨운 전투가 기다리고 있어요. \n드라큘라다! 당근만이 그를 처치할 \n수 있어요.", "\n厳しい戦いになるぞ。\n吸血鬼があらわれた！\n 奴を倒せるのはにんじん達だけだ！", "\n做好艰苦战斗的准备，德古拉来了！ \n只有胡萝卜可以打败他。")),
            }),
            // Level 11
            new Briefing(1, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_FOG, new LocalizedText("Haze", "Nebel", "Brouillard", "Niebla", "Foschia", "Туман", "", "옅은 안개", "かすみ", "薄雾"), new LocalizedText("\nThey decided to sneak up \nunnoticed. We don't give up our \nseeds so easily! Visibility \nreduced due to thick fog.", "\nSie wollen sich unbemerkt \nanschleichen. Wir geben unser \nSaatgut aber nicht so einfach \nauf! Wegen dickem Nebel ist \ndie Sicht vermindert.", "\nIls tentent de passer \nfurtivement, mais nous \nn'abandonnerons pas nos graines \nsi facilement ! Visibilité réduite \nen raison du brouillard.", "\nHan decidido acercarse \nsigilosamente. ¡No renunciamos \na nuestras semillas tan \nfácilmente! Visibilidad reducida \ndebido a la espesa niebla.", "\nSi avvicinano di soppiatto. \nI nostri semi sono preziosi, \nnon li lasciamo al \nprimo che passa! Visibilità \nridotta per la spessa nebbia.", "\nОни решили подкрасться \nнезаметно. Не отдадим \nни семечка врагу! Видимость \nснижена густым туманом.", "", "\n그들이 몰래 살금살금 \n다가오려 하네요. \n우린 씨앗을 쉽게 포지하지 \n않을거예요! 시야가 짙은 \n안개로 인해 줄었습니다.", "\n彼らはこっそりと忍\nび寄ることを決めた。 \n我々はそう簡単に種をあきらめない！\n濃霧のため視界不良。", "\n他们决定悄悄地靠近，不\n引起注意。我们不会这么\n轻易就放弃我们的种子！\n浓雾降低了能见度。")),
            }),
            // Level 12
            new Briefing(1, LECTURER.PEAS, LISTENER_1.NO, LISTENER_2.NO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nZombie reinforcements! \nEveryone, prepare for battle!", "\nZombieverstärkungen! \nAlle Mann klar zum Gefecht!", "\nRenforts zombies ! \nTout le monde, se prépare \npour la bataille !", "\n¡Refuerzos zombi! \n¡Preparaos todos para \nla batalla!", "\nRinforzi zombi! \nPrepararsi alla battaglia!", "\nЗомби получили подкрепление. \nВсем приготовиться к атаке!", "", "\n좀비 지원군 도착! \n모두들 전투태세를 갖추세요!", "\nゾンビの援軍！皆戦いの準備だ！", "\n僵尸援军！全体注意，准备战斗！")),
            }),
            // Level 13
            new Briefing(1, LECTURER.CARROT, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_AIRSTRIKE, new LocalizedText("Air \nThreat", "Bedrohung \nvon oben", "Menace \naérienne", "Amenaza \naérea", "Minaccia \naerea", "Воздушный \nудар", "", "공중 위협", "空の脅威", "空中威胁"), new LocalizedText("\nLet's give those zombies \nan air show that'll \nblow them away!", "\nLass uns für die Zombies eine \nFlugschau veranstalten, \ndie sie umhaut!", "\nOffrons à ces zombies \nun spectacle aérien à leur \ncouper le souffle !", "\n¡Vamos a darles a esos \nzombis un espectáculo aéreo \nque los hará desaparecer!", "\nFacciamo vedere agli zombi \nche riusciamo a distruggerli \nanche dall'alto!", "\nЗададим зомби жару! \nНачинаем атаку с воздуха!", "", "\n좀비들에게 에어쇼를 맛보게 \n해서 그들을 날려버리죠!", "\n華麗な航空ショーで\nゾンビ達を吹き飛ばして\nやろう！", "\n给这些僵尸一点颜色看看，\n打的他们落花流水！")),
            }),
            // Level 14
            new Briefing(1, LECTURER.PEAS, LISTENER_1.NO, LISTENER_2.NO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_FOG, new LocalizedText("Haze", "Nebel", "Brouillard", "Niebla", "Foschia", "Туман", "", "옅은 안개", "かすみ", "薄雾"), new LocalizedText("\nFog blankets the battlefield \nlike pea soup. Stay vigilant! \nVisibility is severely limited.", "\nNebel, dicht wie Erbsensuppe, \nliegt über dem Schlachtfeld. \nBleib wachsam! Die Sicht ist \nstark beeinträchtigt.", "\nLe brouillard a changé le champ \nde bataille en purée de pois. \nRestez vigilants ! \nVisibilité fortement diminuée.", "\nLa niebla cubre el campo \nde batalla como una sopa \nde guisantes. ¡Mantente alerta! \nLa visibilidad está \ngravemente limitada.", "\nLa nebbia che ricopre il campo \ndi battaglia è molto fitta. \nStai all'erta! La visibilità \nè estremamente limitata.", "\nОпять туман окутал поле боя. \nБудьте начеку! Видимость \nснижена густым туманом.", "", "\n안개는 완두콩 스프처럼 \n전쟁터를 뒤덮습니다. \n경계를 강화하세요. \n시야는 매우 제한적입니다.", "\n霧はエンドウ豆のスープのように\n戦場を覆います。\n警戒を怠らないように！\n視界が大幅に制限されます。", "\n薄雾像豌豆汤一样笼罩着战场。\n保持警惕！能见度很有限。")),
            }),
            // Level 15
            new Briefing(1, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nThose pushy zombies don't \nquit. Fire all guns!", "\nDiese Zombies geben \neinfach nicht auf. Feuere \naus allen Rohren!", "\nCes zombies n'abandonnent \njamais. À vos armes !", "\nEsos pesados zombis no se \nrinden. ¡Dispara todas \nlas armas!", "\nQuegli zombi insistenti \nnon mollano. Spara!", "\nНастырные зомби никак \nне уймутся. Огонь из \nвсех орудий!", "", "\n몰려드는 좀비들은 결코 멈추지 \n않아요. 모든 화력 발사!", "\nこのずうずうしい\nゾンビたちは\n諦めません。すべての\n銃を発射！", "\n這些得寸進尺的僵尸不會\n罷休的。全體開火！")),
            }),
            // Level 16
            new Briefing(1, LECTURER.CARROT, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_SUPERWEAPON, new LocalizedText("Super weapon", "Superwaffe", "Super arme", "Superarma", "Super arma", "Супероружие", "", "슈퍼 무기", "スーパーウエポン", "超级武器"), new LocalizedText("\nThe carrots have already set \nto work – the super weapon \nwill be ours soon. \nCover them!", "\nDie Karotten haben schon mit \nder Arbeit begonnen – die \nSuperwaffe wird bald unser sein. \nGib ihnen Deckung!", "\nLes carottes se sont déjà mises \nau travail - la Super arme sera \nbientôt à nous. Couvre les !", "\nLas zanahorias ya han comenzado \na trabajar, la superarma pronto \nserá nuestra. ¡Cúbrelos!", "\nLe carote sono già entrate \nin azione e presto la super \narma sarà nostra. Coprile!", "\nМорковки уже принялись за \nдело - супероружие скоро \nбудет нашим. Прикрой их!", "", "\n당근이 벌써 작업에 착수했어요. \n슈퍼 무기가 곧 우리 \n손에 들어올 것이에요. \n엄호하세요!", "\nにんじん達はすで\nに仕事の準備をしている。\nスーパーウエポンはまもなく到着する。\n彼らを援護するんだ！", "\n胡萝卜们已经开始行动 -\n超级武器很快就是我们的了。\n掩护他们！")),
            }),
            // Level 17
            new Briefing(1, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nThe zombies are just \ninsatiable. Don't let them \nnear the seeds!", "\nDie Zombies sind einfach \nunersättlich. Lass sie nicht \nin die Nähe des Saatgutes!", "\nLes zombies sont d'éternels \ninsatisfaits. Ne les laissez pas \ns'approcher des graines !", "\nLos zombis son insaciables. \n¡No dejes que se acerquen \na las semillas!", "\nGli zombi sono insaziabili. \nNon lasciarli avvicinare ai semi!", "\nЭти зомби просто ненасытны. \nНе подпускайте их к семенам!", "", "\n좀비는 만족할 줄을 모르죠. \n씨앗 가까이에 다가가지 \n못하게 하세요!", "\nゾンビは強欲です。\nやつらを種に近づけては\nならない！", "\n僵尸就是贪得无厌。别让他们靠近种子！")),
            }),
            // Level 18
            new Briefing(1, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_BODYGUARD, new LocalizedText("Bodyguard", "Bodyguard", "Garde", "Guardaespaldas", "Guardia del corpo", "Телохранитель", "", "호위", "ボディーガード", "保护"), new LocalizedText("\nThe cunning Carrots \nare escaping! Cover them! \nAccepted losses - 2 soldiers.", "\nDie cleveren Karotten sind \nauf der Flucht. Gib ihnen \nDeckung! Akzeptierte \nVerluste – 2 Soldaten.", "\nLes carottes tentent \nune évasion ! Couvrez-les ! \nPertes acceptées : 2 soldats.", "\n¡Las astutas Zanahorias \nestán escapando! ¡Cúbrelas! \nBajas aceptadas: 2 soldados.", "\nLe scaltre Carote stanno \nfuggendo! Coprile! \nPerdite accettate: 2 soldati.", "\nБегут Морковки, сверкают \nкроссовки. Прикройте их! \nДопустимые потери – 2 бойца.", "", "\n재치있는 당근들이 \n탈출중이네요! \n그들을 구해주세요! \n허용 손실 - 병사 2명.", "\n悪賢いにんじんが逃げ出した！\n彼らを援護しよう！\n損失可能－兵士2人。", "\n机灵的胡萝卜想逃走！掩护他们！ \n可接受损失-2 个士兵。")),
            }),
            // Level 19
            new Briefing(1, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nProtect the seed sack \nfrom zombies.", "\nSchütze den Sack mit Saatgut \nvor den Zombies.", "\nProtégez le sac de semences \ndes zombies.", "\nProtege el saco de semillas \nde los zombis.", "\nProteggi i sacchi di semi \ndagli zombi.", "\nЗащитить мешки с семенами \nот зомби.", "", "\n좀비들로부터 씨앗 자루를 \n보호하세요.", "\nゾンビ達から種の袋を守ろう。", "\n保护种子袋不让僵尸夺走。")),
            }),
            // Level 20
            new Briefing(1, LECTURER.CARROT, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BOSS_DRAKULA, new LocalizedText("Dracula", "Dracula", "Dracula", "Drácula", "Dracula", "Дракула", "", "드라큘라", "吸血鬼", "德古拉"), new LocalizedText("\nThe resilient vampire is finally \nin our hands! Too bad there's \nno Garlic in our unit. \nShoot to kill!", "\nDer unverwüstliche Vampir ist \nendlich in unserer Hand! \nDummerweise haben wir keinen \nKnoblauch in unserer Einheit. \nFeuer frei!", "\nNous avons finalement capturé \nce vampire coriace ! \nDommage que ail n'est pas \nprésent dans notre équipe. \nTuez-le !", "\n¡El escurridizo vampiro por \nfin está en tus manos! \nEs una pena que no tengamos \najos en la unidad. \n¡Dispara a matar!", "\nAbbiamo finalmente catturato \nquel coriaceo vampiro! \nPeccato non avere Aglio nella \nnostra unità. Eliminalo!", "\nЖивучий вампир наконец-то \nпопался в наши руки! \nЖалко Чеснока нет в команде. \nБей на поражение!", "", "\n치유 뱀파이어가 마침내 \n우리 손안에 들어왔어요! \n유닛 중에 마늘이 없다는 것이 \n아쉽네요. 쏴서 죽여요!", "\n回復力の早い吸血鬼\nはもう我々の手の内だ！ \nニンニクがいないのが残念だ。\n奴らを一撃で倒せるんだが！", "\n拥有强大恢复能力\n的吸血鬼终于落在了我们手中！\n可惜我们部队没有大蒜。\n将他射杀！")),
            }),
            // Level 21
            new Briefing(1, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nA zombie counterattack is on \nour doorstep! Pull yourself \ntogether, you need to protect \nthe seed sacks.", "\nEin Zombiegegenangriff steht \nbevor! Reiß dich zusammen, \ndu musst die Säcke mit \nSaatgut schützen.", "\nUne contre-attaque zombie est à \nnos portes ! Ressaisissez-vous, \nvous devez protéger les sacs \nde semences.", "\n¡Hay un contraataque zombi en \nnuestra puerta! Contrólate. \nTienes que proteger los sacos \nde semillas.", "\nSta arrivando un contrattacco \ndi zombi! Preparati, devi \nproteggere i sacchi di semi.", "\nКонтратака зомби не за горами. \nСоберитесь, нужно защитить \nмешки с семенами!", "", "\n좀비의 반격이 다가오네요! \n함께 뭉쳐서, 씨앗 자루를 \n지켜야 해요.", "\nゾンビ達がすぐそこまで\n来ている！冷静に対応し、\n種の袋を守らなければ\nなりません。", "\n僵尸反击来袭！\n振作起来，你需要保护种子袋！")),
            }),
            // Level 22
            new Briefing(1, LECTURER.PEAS, LISTENER_1.NO, LISTENER_2.NO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_FOG, new LocalizedText("Haze", "Nebel", "Brouillard", "Niebla", "Foschia", "Туман", "", "옅은 안개", "かすみ", "薄雾"), new LocalizedText("\nFog's getting denser... \nenemies everywhere... \nVisibility limited... \nWatch out!", "\nDer Nebel wird dichter ... \nFeinde überall ... \nSicht eingeschränkt ... \nPass auf!", "\nLe brouillard s'épaissit.. \nles ennemis sont partout... \nVisibilité limitée... \nRestez sur vos gardes !", "\nLa niebla se hace más \ndensa... enemigos por doquier... \nvisibilidad limitada... \n¡Cuidado!", "\nLa nebbia si fa sempre \npiù fitta... nemici dovunque... \nvisibilità limitata... \nFa' attenzione!", "\nТуман сгущается, враги \nповсюду... Видимость снижена \nгустым туманом.", "", "\n안개가 점점 짙어지고... \n사방은 적들 뿐이고... \n시야는 제한적이고... 조심해요!", "\n霧が濃くなってきている・・・ \n辺りは敵だらけ・・・ \n視界はさえぎられている・・・ \n気をつけろ！", "\n雾气越来越浓... \n到处都是敌人... \n视角有限...小心！")),
            }),
            // Level 23
            new Briefing(1, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nThe zombies have regrouped \nand are lurching toward \nthe seeds. Prepare for an attack!", "\nDie Zombies haben sich neu \ngruppiert und torkeln auf das \nSaatgut zu. Bereite dich auf \neinen Angriff vor!", "\nLes zombies se sont regroupés \net se dirigent vers les graines. \nPréparez-vous à l'attaque !", "\nLos zombis se han reagrupado y \nse tambalean hacia las semillas. \n¡Prepárate para un ataque!", "\nGli zombi si sono raggruppati \ne si stanno dirigendo verso \ni semi. Preparati per un attacco!", "\nЗомби сгруппировались и\nснова тянутся к семенам.\nГотовьтесь к атаке!", "", "\n좀비들이 전열을 가다듬고 씨앗을 \n향해 다가오네요. 공격 준비!", "\nゾンビ達が再びグルー\nプになって種を狙って来ている。\n攻撃の準備を！", "\n僵尸进行了重新部署，\n 正朝着种子的方向前进！ \n为攻击做准备！")),
            }),
            // Level 24
            new Briefing(1, LECTURER.CARROT, LISTENER_1.NO, LISTENER_2.NO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_SUPERWEAPON, new LocalizedText("Super weapon", "Superwaffe", "Super arme", "Superarma", "Super arma", "Супероружие", "", "슈퍼 무기", "スーパーウエポン", "超级武器"), new LocalizedText("\nThe carrots are stealing the \nsuperpower boxes. Think fast, \nsoldier – you need to cover \nyour brothers in arms!", "\nDie Karotten klauen die \nSuperkraftkisten. Denk \nschnell, Soldat – du musst \ndeinen Waffenbrüdern beistehen!", "\nLes carottes sont en train \nde voler les boites contenant \nle superpouvoir. Soit attentif, \nsoldat - tu dois couvrir tes \ncamarades d'armes !", "\nLas zanahorias están robando \nlas cajas de superpoderes. \nPiensa rápido, soldado. \n¡Tienes que cubrir a tus \ncompañeros de armas!", "\nLe carote stanno rubando \nle casse di super potere. \nSbrigati, soldato, devi coprire \ni tuoi compagni d'arma!", "\nМорковки воруют ящики \nс суперсилой. Не зевай, \nбоец, братьев по оружие \nнадо прикрыть!", "", "\n당근이 슈퍼파워 상자를 \n훔치고 있어요. \n어서 결정하세요! \n전우를 엄호하라고요!", "\nにんじん達はスーパーパワー\nの箱を盗もうとしている。\nすばやく決断するんだ、兵士達よ、\n兄弟を援護してやれ！", "\n胡萝卜们正在偷超级武器箱。\n快想想办法吧士兵，\n你得拿起武器掩护自己的弟兄！")),
            }),
            // Level 25
            new Briefing(1, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nZombies don't listen too good. \nYou have to show them who's \nthe boss!", "\nZombies hören nicht sonderlich \ngut. Du musst ihnen zeigen, \nwer hier der Boss ist!", "\nLes zombies n'écoutent jamais. \nIl va falloir leur montrer \nqui est le patron !", "\nLos zombis no escuchan muy \nbien. ¡Tienes que demostrarles \nquién manda!", "\nAgli zombi non piace \nascoltare, ma bisogna \ndimostrargli chi comanda!", "\nЗомби намеков не понимают. \nОбъясните им наглядно, кто \nна грядке хозяин!", "", "\n좀비들은 잘 듣지를 못하는군요. \n누가 보스인지 알려줘야 겠네요!", "\nゾンビ達がいうことを聞かない。 \n誰がボスか証明しよう！", "\n僵尸的耳朵不太好使。\n你要让他看看， \n谁才是老大！")),
            }),
            // Level 26
            new Briefing(1, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_FOG, new LocalizedText("Haze", "Nebel", "Brouillard", "Niebla", "Foschia", "Туман", "", "옅은 안개", "かすみ", "薄雾"), new LocalizedText("\nThe last zombies are running \nin panic toward us. \nThis is the Zombpocalypse! \nVisibility limited by \ndense fog.", "\nDie letzten Zombies rennen \nin Panik auf uns zu. \nDas ist die Zombokalypse! \nSicht durch dichten Nebel \neingeschränkt.", "\nLes derniers zombies courent \nvers nous paniqués. \nC'est la Zombocalypse ! \nVisibilité limitée pour \ncause de brouillard épais.", "\nLos últimos zombis corren \nen pánico hacia nosotros. \n¡Esto es el Zombapocalipsis! \nVisibilidad limitada \npor niebla densa.", "\nGli ultimi zombi sono in panico \ne corrono verso di noi. \nÈ una Zombapocalisse! \nVisibilità limitata a causa \ndella fitta nebbia.", "\nПоследние зомби в панике бегут \nна нас. Это Зомбокалипсис! \nВидимость снижена \nгустым туманом.", "", "\n최후의 좀비들이 \n허둥지둥 몰려드네요. \n좀비의 대재앙이군요! \n시야가 짙은 안개 \n때문에 제한됩니다.", "\n最後に残されたゾンビは\nパニックになってこっちに\n向かってきている。\nこれがゾンビの黙示録だ！\n霧によって視界が制御される。", "\n最后一波将是正\n惊慌失措地往我们这里\n跑。这是僵尸末日！浓雾\n降低了可见度。")),
            }),
            // Level 27
            new Briefing(1, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nBreak's over! \nEveryone on garden defense!", "\nDie Pause ist vorbei! \nAlle Mann zur \nGartenverteidigung!", "\nFin de la pause ! \nTout le monde en mode \ndéfense du jardin !", "\n¡Fin del descanso! \n¡Todos a defender el jardín!", "\nLa pausa è finita! \nTutti in posizione di difesa!", "\nПередышка окончена! \nВсе на защиту огорода!", "", "\n휴식 끝! 모두 정원 방어에 나서요!", "\n休憩は終わりだ！\nディフェンスの庭の皆！", "\n休息完毕！大家准备守卫花园！")),
            }),
            // Level 28
            new Briefing(1, LECTURER.CARROT, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_SUPERWEAPON, new LocalizedText("Super weapon", "Superwaffe", "Super arme", "Superarma", "Super arma", "Супероружие", "", "슈퍼 무기", "スーパーウエポン", "超级武器"), new LocalizedText("\nThe carrots will soon take \nthe super weapon. \nThink fast – cover \nyour comrade!", "\nDie Karotten werden sich \nbald die Superwaffe \nschnappen. Überleg nicht \nlange – gib deinen \nKameraden Deckung!", "\nLes carottes vont bientôt \ns'emparer de la Super arme. \nSoit attentif, soldat - couvre \nton camarade !", "\nLas zanahorias pronto se \nharán con el superarma. \nPiensa rápido. \n¡Cubre a tu camarada!", "\nPresto le carote prenderanno \nla super arma. Il tuo compito \nè coprirle, soldato!", "\nМорковки скоро возьмут \nсупероружие. Не зевай, \nтоварища прикрывай!", "", "\n당근이 곧 슈퍼 \n무기를 차지할 것이에요. \n어서 결정하세요! \n동료를 엄호하라고요!", "\nにんじん達はまもなくスーパー\nウエポンを手に入れる。\nすばやく判断し、同士を援護しよう！", "\n胡萝卜们马上就能\n把超级武器弄到手了。\n快想办法掩护你的小伙伴！")),
            }),
            // Level 29
            new Briefing(1, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nThe stocks are in danger \nagain - defend those supplies!", "\nUnsere Vorräte sind wieder \nin Gefahr – verteidige sie!", "\nLes stocks sont \nde nouveau en danger. \nDéfendez les ressources !", "\nLas provisiones están \nen peligro otra vez. \n¡Defiende los suministros!", "\nLe riserve sono di nuovo \nin pericolo. Difendile!", "\nСклады опять в опасности - \nвсе на защиту припасов!", "", "\n보급품들이 다시 위험에 \n처했네요 - 물자를 지켜내세요!", "\n備蓄品が再び狙われている\n－備蓄品を守ろう！", "\n种子再次陷入危机-保卫这些物质！")),
            }),
            // Level 30
            new Briefing(1, LECTURER.CARROT, LISTENER_1.CORN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BOSS_DRAKULA, new LocalizedText("Dracula", "Dracula", "Dracula", "Drácula", "Dracula", "Дракула", "", "드라큘라", "吸血鬼", "德古拉"), new LocalizedText("\nIt's time finish Dracula! \nThere's no place for vampires in \na world of happy vegetables!", "\nEs wird Zeit, Dracula den Rest \nzu geben! In einer freundlichen \nGemüsewelt ist kein Platz \nfür fiese Vampire!", "\nIl est temps d'en finir \navec Dracula ! Les vampires n'ont \npas leur place dans le monde \nmerveilleux des légumes !", "\n¡Ha llegado el momento \nde terminar con Drácula! \n¡No hay sitio para los vampiros \nen un mundo de felices \nvegetales!", "\nÈ arrivato il momento di \neliminare Dracula! Non c'è \nposto per un vampiro in un \nmondo di vegetali felici!", "\nПора покончить с Дракулой! \nВампирам не место в мире \nсчастливых овощей!", "", "\n드라큘라를 끝장낼 시간이에요! \n 이 아름다운 채소 세상에는 뱀파이어가\n 있을 장소 따위는 없다!", "\nついに吸血鬼を倒したぞ！ \nこの野菜達の楽園に、\n吸血鬼の居場所はもうない！", "\n是时候结果德古拉了！\n幸福蔬菜的世界里不能有吸血鬼！")),
            })
        },
        // World 2
        {
            // Level 1
            new Briefing(2, LECTURER.SUNLOWER, LISTENER_1.PUMPKIN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_RELEASE_PEPPER, new LocalizedText("Rescuing", "Rettung", "Sauvetage", "Rescate", "Salvataggio", "Освобождение", "", "구출", "救助", "营救"), new LocalizedText("\nHot Pepper doesn't want \nto spill his ketchup! \nHelp him escape!", "\nDie heiße Paprika will \nnicht zu Ketchup werden! \nHilf ihm bei der Flucht!", "\nLe piment ne veut pas \nfinir en ketchup ! Aidez-le \nà s'échapper !", "\n¡La ardiente Pimienta no \nquiere convertirse en salsa! \n¡Ayúdale a escapar!", "\nPepe non vuole diventare \nun ingrediente del ketchup! \nAiutalo a fuggire!", "\nГорячий Перчик не хочет в \nкетчуп! Помоги ему спастись!", "", "\n핫페퍼는 케첩을 \n쏟고 싶지 않아요! \n그가 탈출하도록 도와주세요!", "\nトウガラシは\nケチャップなんかに\nなりたくない！\n彼の脱走の手助けをしよう！", "\n劲爆辣椒不想伤到他自己！\n帮他逃走！")),
            }),
            // Level 2
            new Briefing(2, LECTURER.PEPPER, LISTENER_1.CORN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nNow the fight will drag on. \nStand your ground!", "\nDer Kampf zieht sich \nin die Länge. Lass dich \nnicht unterkriegen!", "\nLe combat continue. \nGardez votre position !", "\nAhora la lucha se prolongará. \n¡Resiste!", "\nLa battaglia continuerà. \nMantenere le posizioni!", "\nТеперь сражение идет без \nостановки. Держитесь!", "", "\n이제 전투가 계속될 겁니다. \n자리를 지키세요!", "\n戦いは長丁場になる。\n自衛を強化しろ！", "\n现在，战斗將延長。\n要坚守阵地！")),
            }),
            // Level 3
            new Briefing(2, LECTURER.EGGPLANT, LISTENER_1.NO, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.ENEMY_KAMIKAZE, new LocalizedText("Sabotage", "Sabotage", "Sabotage", "Sabotaje", "Sabotaggio", "Диверсия", "", "방해", "破壊活動", "破坏"), new LocalizedText("\nWhile our army was asleep, \nthe zombies organized \na sabotage attack. \nProtect the base! \nThe kamikazes will help you.", "\nAls unsere Armee schnarchte, \norganisierten die Zombies einen \nSabotageangriff. Beschütze die \nBasis! Die Kamikaze helfen \ndir dabei!", "\nPendant que notre armée  \ndormait les zombies ont \norganisé un sabotage. Protège \nla base ! Les kamikazes \nvont t'aider.", "\nMientras tu ejército descansaba, \nlos zombis han organizado \nun sabotaje. ¡Protege la base! \nLos kamikazes te ayudarán.", "\nMentre i nostri soldati \nriposavano, gli zombi hanno \norganizzato un'azione \ndi sabotaggio. Proteggi la base! \nI kamikaze ti aiuteranno.", "\nПока наша армия спит, зомби \nустроили диверсию. Защити \nбазу! Камикадзе тебе помогут.", "", "\n아군이 잠들어 있는 동안 좀비가 \n사보타지 공격을 시작했어요. \n기지를 지키세요! 가미가제가 \n도움이 될 것이에요.", "\n兵士が寝ているあいだ、\nゾンビ達は妨害工作を行う。\n基地を守るんだ！ \nカミカゼ達をうまく使おう。", "\n僵尸趁我们的军队还在睡觉时组织了一\n次破坏性袭击。保护基地！\n神风敢死队会帮助你。")),
            }),
            // Level 4
            new Briefing(2, LECTURER.PEPPER, LISTENER_1.CORN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nZombie reinforcements! \nEveryone, prepare for battle!", "\nZombieverstärkungen! \nAlle Mann klar zum Gefecht!", "\nRenforts zombies ! \nTout le monde, se prépare \npour la bataille !", "\n¡Refuerzos zombi! \n¡Preparaos todos para \nla batalla!", "\nRinforzi zombi! \nPrepararsi alla battaglia!", "\nЗомби получили подкрепление. \nВсем приготовиться к атаке!", "", "\n좀비 지원군 도착! \n모두들 전투태세를 갖추세요!", "\nゾンビの援軍！皆戦いの準備だ！", "\n僵尸援军！全体注意，准备战斗！")),
            }),
            // Level 5
            new Briefing(2, LECTURER.PEPPER, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_RELEASE_FROG, new LocalizedText("Rescuing", "Rettung", "Sauvetage", "Rescate", "Salvataggio", "Освобождение", "", "구출", "救助", "营救"), new LocalizedText("\nTony's no prince, but he \nsure knows how to fight.", "\nKarl ist kein Prinz, \naber er weiß, wie man kämpft.", "\nTony n'a rien d'un prince, \nmais il sait comment se battre.", "\nTony no es ningún príncipe, \npero sí que sabe pelear.", "\nTony non è un principe, \nma sa come si combatte.", "\nТони не превратится в принца, \nно поможет в бою.", "", "\n토니는 왕자는 아니지만, \n싸우는 법을 확실히 알죠.", "\nトニーは王子ではありませんが、\n戦う方法を知っています。", "\n托尼不是王子，\n但他知道如何战斗。")),
            }),
            // Level 6
            new Briefing(2, LECTURER.SUNLOWER, LISTENER_1.PEPPER, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nThose pushy zombies don't \nquit. Fire all guns!", "\nDiese Zombies geben \neinfach nicht auf. Feuere \naus allen Rohren!", "\nCes zombies n'abandonnent \njamais. À vos armes !", "\nEsos pesados zombis no se \nrinden. ¡Dispara todas \nlas armas!", "\nQuegli zombi insistenti \nnon mollano. Spara!", "\nНастырные зомби никак \nне уймутся. Огонь из \nвсех орудий!", "", "\n몰려드는 좀비들은 결코 멈추지 \n않아요. 모든 화력 발사!", "\nこのずうずうしい\nゾンビたちは\n諦めません。すべての\n銃を発射！", "\n這些得寸進尺的僵尸不會\n罷休的。全體開火！")),
            }),
            // Level 7
            new Briefing(2, LECTURER.PEPPER, LISTENER_1.PUMPKIN, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_FOG, new LocalizedText("Haze", "Nebel", "Brouillard", "Niebla", "Foschia", "Туман", "", "옅은 안개", "かすみ", "薄雾"), new LocalizedText("\nThey decided to sneak up \nunnoticed. We don't give up our \nseeds so easily! Visibility \nreduced due to thick fog.", "\nSie wollen sich unbemerkt \nanschleichen. Wir geben unser \nSaatgut aber nicht so einfach \nauf! Wegen dickem Nebel ist \ndie Sicht vermindert.", "\nIls tentent de passer \nfurtivement, mais nous \nn'abandonnerons pas nos graines \nsi facilement ! Visibilité réduite \nen raison du brouillard.", "\nHan decidido acercarse \nsigilosamente. ¡No renunciamos \na nuestras semillas tan \nfácilmente! Visibilidad reducida \ndebido a la espesa niebla.", "\nSi avvicinano di soppiatto. \nI nostri semi sono preziosi, \nnon li lasciamo al \nprimo che passa! Visibilità \nridotta per la spessa nebbia.", "\nОни решили подкрасться \nнезаметно. Не отдадим \nни семечка врагу! Видимость \nснижена густым туманом.", "", "\n그들이 몰래 살금살금 \n다가오려 하네요. \n우린 씨앗을 쉽게 \n포지하지 않을거예요! \n시야가 짙은 안개로 \n인해 줄었습니다.", "\n彼らはこっそりと\n忍び寄ることを決めた。\n我々はそう簡単に種を\nあきらめない！\n濃霧のため視界不良。", "\n他们决定悄悄地靠近，不\n引起注意。我们不会这么\n轻易就放弃我们的种子！\n浓雾降低了能见度。")),
            }),
            // Level 8
            new Briefing(2, LECTURER.CARROT, LISTENER_1.NO, LISTENER_2.NO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_SUPERWEAPON, new LocalizedText("Super weapon", "Superwaffe", "Super arme", "Superarma", "Super arma", "Супероружие", "", "슈퍼 무기", "スーパーウエポン", "超级武器"), new LocalizedText("\nI'm in no mood for jokes, \nsoldier! Cover the carrots \nwhile they play around with \nthe super weapon!", "\nIch bin nicht zu Scherzen \naufgelegt, Soldat! Gib den \nKarotten Deckung, während sie \nmit der Superwaffe herumspielen!", "\nSoldat, l'heure n'est pas à la \nrigolade ! Couvre les carottes \npendant qu'elles tentent \nde maîtriser la Super arme !", "\n¡No estoy de humor para bromas, \nsoldado! ¡Cubre a las zanahorias \nmientras juegan con \nel superarma!", "\nSoldato, ora non si scherza più! \nCopri le carote finché sono \nimpegnate con la super arma!", "\nБоец, мне не до шуток! \nПрикрой морковок, пока они \nносятся с супероружием!", "", "\n농담할 시간이 없어요!\n 당근이 주변에서 슈퍼 무기를 \n가지고 있는 동안 당근을\n 엄호하세요!", "\n兵士達よ、冗談を言っている場\n合ではない！ にんじん達がばかな\nマネをしないように、\nスーパーウエポン\nで彼らを援護してくれ！", "\n士兵，\n我现在可没心情开玩笑！\n胡萝卜们在研究超级武器\n的时候掩护他们！")),
            }),
            // Level 9
            new Briefing(2, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nThe zombies are just \ninsatiable. Don't let them \nnear the seeds!", "\nDie Zombies sind einfach \nunersättlich. Lass sie nicht \nin die Nähe des Saatgutes!", "\nLes zombies sont d'éternels \ninsatisfaits. Ne les laissez pas \ns'approcher des graines !", "\nLos zombis son insaciables. \n¡No dejes que se acerquen \na las semillas!", "\nGli zombi sono insaziabili. \nNon lasciarli avvicinare ai semi!", "\nЭти зомби просто ненасытны. \nНе подпускайте их к семенам!", "", "\n좀비는 만족할 줄을 모르죠. \n씨앗 가까이에 다가가지 \n못하게 하세요!", "\nゾンビは強欲です。\nやつらを種に近づけては\nならない！", "\n僵尸就是贪得无厌。\n别让他们靠近种子！")),
            }),
            // Level 10
            new Briefing(2, LECTURER.SUNLOWER, LISTENER_1.PEPPER, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BOSS_ZOMBOPOLEON, new LocalizedText("Zombopoleon", "Zombopoleon", "Zombopoléon", "Zombopoleón", "Zombopoleone", "Зомбополеон", "", "좀보폴리온", "ゾンボポーレオン", "僵尸首领"), new LocalizedText("\nHe hates everyone taller \nthan he is. Put an end to \nhis higher ambitions!", "\nEr hasst jeden, der größer \nals er ist. Beende seine \nhochfliegenden Ambitionen!", "\nIl déteste tous ceux qui \nsont plus grands que lui. \nMettez un terme à ses ambitions \nles plus élevées !", "\nÉl odia a todos los que son \nás altos que él. ¡Pon fin a \nsus ambiciones más altas!", "\nNon gli piace essere il più \nbasso di tutti. Metti fine alle \nsue ambizioni più 'alte'!", "\nНенавидит всех, кто выше его \nростом, то есть – вообще всех. \nУкоротите его амбиции!", "", "\n그는 자신보다 \n큰 모두를 싫어해요.\n 키에 대한 욕망에 \n종지부를 찍으세요!", "\n彼は自分より背の\n高いものを嫌う！\n彼の高い野望に\n終止符を打とう！", "\n他讨厌比他高的人。\n终结他日益高涨的野心！")),
            }),
            // Level 11
            new Briefing(2, LECTURER.PEPPER, LISTENER_1.PEPPER, LISTENER_2.CUCUMBER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nProtect the seed sack \nfrom zombies.", "\nSchütze den Sack mit Saatgut \nvor den Zombies.", "\nProtégez le sac de semences \ndes zombies.", "\nProtege el saco de semillas \nde los zombis.", "\nProteggi i sacchi di semi \ndagli zombi.", "\nЗащитить мешки с семенами \nот зомби.", "", "\n좀비들로부터 씨앗 자루를 \n보호하세요.", "\nゾンビ達から種の袋を守ろう。", "\n保护种子袋不让僵尸夺走。")),
            }),
            // Level 12
            new Briefing(2, LECTURER.FROG, LISTENER_1.CORN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_KID_HUNGRY, new LocalizedText("Kid \nHungry", "Krötenfütterung", "Mort de \nfaim", "El hambriento", "L'affamato", "Малыш \nпроголодался", "", "배고픈 아이", "おなかをすかせ \nた子供", "饥饿的儿童"), new LocalizedText("\nTony's hungry! \nProtect the sacks, and grab \nthose Earthquakes for \nextra help!", "\nKarl hat Hunger! \nSchütze die Säcke und schnapp \ndir die Erdbeben als \nzusätzliche Hilfe!", "\nTony a faim ! \nProtégez les sacs et ramassez \nces séisme pour une aide \nsupplémentaire !", "\n¡Tony tiene hambre! ¡Protege \nlos sacos y toma esos \nterremotos para tener \nayuda extra!", "\nTony ha fame! Proteggi i \nsacchi e prendi i Terremoti, \nche ti daranno una mano!", "\nУ Тони разыгрался аппетит! \nЗащитите мешки при помощи \nжабы и землетрясения.", "", "\n토니가 배가 고프군요! \n자루를 보호하고 지진 \n보너스를 얻어 \n추가 도움을 받으세요!", "\nトニーがおなかを\n空かしています！\n袋を守って\n予備のヘルプ用に\n地震を手に入れよう！", "\n托尼饿了！ 保护种子，\n利用这些地震，\n取得额外的帮助！")),
            }),
            // Level 13
            new Briefing(2, LECTURER.EGGPLANT, LISTENER_1.PUMPKIN, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.ENEMY_KAMIKAZE, new LocalizedText("Sabotage", "Sabotage", "Sabotage", "Sabotaje", "Sabotaggio", "Диверсия", "", "방해", "破壊活動", "破坏"), new LocalizedText("\nThe camp is in danger. \nWake up and defend it \nwith your kamikazes!", "\nDas Lager ist in Gefahr! \nWach auf, setz die Kamikaze \nzur Verteidigung ein!", "\nLe camp est en danger. \nRéveille-toi et défends-le \navec les kamikazes !", "\nEl campamento está en peligro. \nDespierta y defiéndelo con \nlos kamikazes.", "\nL'accampamento è in pericolo. \nSvegliati e difendilo \ncon i kamikaze!", "\nЛагерь в опасности. \nПросыпайся и вставай на защиту \nвместе с камикадзе!", "", "\n캠프가 위험에 처했어요. \n정신 차리고 가미가제로 \n지켜내세요!", "\n野営地は危険だ。\n目を覚まし、\nカミカゼ達と一\n緒に防御作戦を開始しよう！", "\n营地现在很危险。\n快起来用你的神风敢死队保护它！")),
            }),
            // Level 14
            new Briefing(2, LECTURER.SUNLOWER, LISTENER_1.PEPPER, LISTENER_2.TOMATO, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_FOG, new LocalizedText("Haze", "Nebel", "Brouillard", "Niebla", "Foschia", "Туман", "", "옅은 안개", "かすみ", "薄雾"), new LocalizedText("\nFog blankets the battlefield \nlike pea soup. Stay vigilant! \nVisibility is severely limited.", "\nNebel, dicht wie Erbsensuppe, \nliegt über dem Schlachtfeld. \nBleib wachsam! Die Sicht ist \nstark beeinträchtigt.", "\nLe brouillard a changé le champ \nde bataille en purée de pois. \nRestez vigilants ! \nVisibilité fortement diminuée.", "\nLa niebla cubre el campo \nde batalla como una sopa \nde guisantes. ¡Mantente alerta! \nLa visibilidad está \ngravemente limitada.", "\nLa nebbia che ricopre il campo \ndi battaglia è molto fitta. \nStai all'erta! La visibilità \nè estremamente limitata.", "\nОпять туман окутал поле боя. \nБудьте начеку! Видимость \nснижена густым туманом.", "", "\n안개는 완두콩 스프처럼 \n전쟁터를 뒤덮습니다. \n경계를 강화하세요. \n시야는 매우 제한적입니다.", "\n霧はエンドウ豆の\nスープのように\n戦場を覆います。\n警戒を怠らない\nように！視界が\n大幅に制限されます。", "\n薄雾像豌豆汤一\n样笼罩着战场。\n保持警惕！\n能见度很有限。")),
            }),
            // Level 15
            new Briefing(2, LECTURER.PEPPER, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BOSS_DYSON, new LocalizedText("Dyson", "Dyson", "Dyson", "Dyson", "Dyson", "Дайсон", "", "다이슨", "ダイソン", "戴森"), new LocalizedText("\nLeft - mortuary, right - \ncemetery! Beware of Dyson!", "\nLinks – Leichenhalle, \nrechts – Friedhof! \nNimm dich vor Dyson in Acht!", "\nÀ gauche : la morgue. \nÀ droite : le cimetière ! \nMéfiez-vous de Dyson !", "\n¡Izquierda, morgue, derecha, \ncementerio! ¡Cuidado \ncon Dyson!", "\nA sinistra: morti. A destra: \nmorti! Attenti a Dyson!", "\nЛевый - коронный, правый - \nпохоронный! Бойтесь Дайсона!", "\n", "\n왼쪽 - 영안실, \n오른쪽 - 묘지! \n다이슨을 조심하세요!", "\n左は遺体安置所\n、右は墓地！\nダイソンに\n気をつけろ！", "\n左边 – 太平间，\n右边 – 坟墓！\n小心戴森！")),
            }),
            // Level 16
            new Briefing(2, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nA zombie counterattack is on \nour doorstep! Pull yourself \ntogether, you need to protect \nthe seed sacks.", "\nEin Zombiegegenangriff steht \nbevor! Reiß dich zusammen, \ndu musst die Säcke mit \nSaatgut schützen.", "\nUne contre-attaque zombie est à \nnos portes ! Ressaisissez-vous, \nvous devez protéger les sacs \nde semences.", "\n¡Hay un contraataque zombi en \nnuestra puerta! Contrólate. \nTienes que proteger los sacos \nde semillas.", "\nSta arrivando un contrattacco \ndi zombi! Preparati, devi \nproteggere i sacchi di semi.", "\nКонтратака зомби не за горами. \nСоберитесь, нужно защитить \nмешки с семенами!", "", "\n좀비의 반격이 다가오네요! \n함께 뭉쳐서, 씨앗 자루를 \n지켜야 해요.", "\nゾンビ達がすぐそこまで\n来ている！冷静に対応し、\n種の袋を守らなければ\nなりません。", "\n僵尸反击来袭！\n振作起来，你需要保护种子袋！")),
            }),
            // Level 17
            new Briefing(2, LECTURER.FROG, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_KID_HUNGRY, new LocalizedText("Kid \nHungry", "Krötenfütterung", "Mort de \nfaim", "El hambriento", "L'affamato", "Малыш \nпроголодался", "", "배고픈 아이", "おなかをすかせ \nた子供", "饥饿的儿童"), new LocalizedText("\nTake advantage of Tony \nToad's appetite. Protect the \nbags at all costs!", "\nSetz Schlemiel Schildkrötes \nAppetit zu deinem Vorteil ein. \nBeschütze die Säcke \num jeden Preis!", "\nUtilise à bon escient \nl'appétit de Tony le crapaud. \nProtège les sacs par tous \nmes moyens !", "\nAprovéchate del apetito de \nTony el Sapo. ¡Protege las \nbolsas a cualquier precio!", "\nSfrutta l'appetito di Tony \nil rospo. Proteggi i \nsacchi a ogni costo!", "\nИспользуй аппетит жабки \nТони в наших интересах. \nЗащити мешки любыми \nсредствами!", "\n", "\n토니 토드의 욕망을 \n이용하세요. \n무슨 일이 있어도 \n가방을 지켜야 해요!", "\nトニー・トー\nドの食欲をうまく使おう。\n何としてもバッグを守りきれ！", "\n利用蟾蜍托尼的好胃口。\n不惜一切代价保护袋子！")),
            }),
            // Level 18
            new Briefing(2, LECTURER.PEPPER, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_FOG, new LocalizedText("Haze", "Nebel", "Brouillard", "Niebla", "Foschia", "Туман", "", "옅은 안개", "かすみ", "薄雾"), new LocalizedText("\nFog's getting denser... \nenemies everywhere... \nVisibility limited... \nWatch out!", "\nDer Nebel wird dichter ... \nFeinde überall ... \nSicht eingeschränkt ... \nPass auf!", "\nLe brouillard s'épaissit.. \nles ennemis sont partout... \nVisibilité limitée... \nRestez sur vos gardes !", "\nLa niebla se hace más \ndensa... enemigos por doquier... \nvisibilidad limitada... \n¡Cuidado!", "\nLa nebbia si fa sempre \npiù fitta... nemici dovunque... \nvisibilità limitata... \nFa' attenzione!", "\nТуман сгущается, враги \nповсюду... Видимость снижена \nгустым туманом.", "", "\n안개가 점점 짙어지고... \n사방은 적들 뿐이고... \n시야는 제한적이고... \n조심해요!", "\n霧が濃くなってきている・・・\n辺りは敵だらけ・・・視界は\nさえぎられている・・・\n気をつけろ！", "\n雾气越来越浓...\n到处都是敌人...\n视角有限...小心！")),
            }),
            // Level 19
            new Briefing(2, LECTURER.PEPPER, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nThe zombies have regrouped \nand are lurching toward \nthe seeds. Prepare for an attack!", "\nDie Zombies haben sich neu \ngruppiert und torkeln auf das \nSaatgut zu. Bereite dich auf \neinen Angriff vor!", "\nLes zombies se sont regroupés \net se dirigent vers les graines. \nPréparez-vous à l'attaque !", "\nLos zombis se han reagrupado y \nse tambalean hacia las semillas. \n¡Prepárate para un ataque!", "\nGli zombi si sono raggruppati \ne si stanno dirigendo verso \ni semi. Preparati per un attacco!", "\nЗомби сгруппировались и\nснова тянутся к семенам.\nГотовьтесь к атаке!", "", "\n좀비들이 전열을 가다듬고 씨앗을 \n향해 다가오네요. 공격 준비!", "\nゾンビ達が再びグルー\nプになって種を狙って来ている。\n攻撃の準備を！", "\n僵尸进行了重新部署，\n 正朝着种子的方向前进！ \n为攻击做准备！")),
            }),
            // Level 20
            new Briefing(2, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BOSS_ZOMBOPOLEON, new LocalizedText("Zombopoleon", "Zombopoleon", "Zombopoléon", "Zombopoleón", "Zombopoleone", "Зомбополеон", "", "좀보폴리온", "ゾンボポーレオン", "僵尸首领"), new LocalizedText("\nZombopoleon is trapped! \nWe have him pinned down, all we \nhave to do is finish him off!", "\nZombopoleon ist gefangen! \nFestgenagelt haben wir ihn, \njetzt müssen wir die Sache nur \nnoch zu Ende bringen!", "\nZomboleon est piégé ! On le \ntient par la gorge, tout ce que \ntu dois faire, c'est l'achever !", "\n¡Zombopoleon está atrapado! \n¡Ya lo tenemos acorralado, \ntodo lo que tenemos que \nhacer es acabar con él!", "\nZombopoleone è in trappola! \nLo abbiamo bloccato e ora \ndobbiamo solo eliminarlo!", "\nЗомболеон угодил в ловушку! \nМы прижали его, осталось \nдобить!", "\n", "\n좀보폴레옹이 잡혔다! \n드디어 잡았어요. \n이제 우리가 해야 할 \n일은 그를 끝장내는 거예요!", "\nゾンボポーレオン\nが罠にかかった！\n 奴の正体をあばき、\n今こそやっつけよう！", "\n僵尸首领被困住了！\n我们把他牵制住了，\n就在要做的就是把他干掉！")),
            }),
            // Level 21
            new Briefing(2, LECTURER.SUNLOWER, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nZombies don't listen too good. \nYou have to show them who's \nthe boss!", "\nZombies hören nicht sonderlich \ngut. Du musst ihnen zeigen, \nwer hier der Boss ist!", "\nLes zombies n'écoutent jamais. \nIl va falloir leur montrer \nqui est le patron !", "\nLos zombis no escuchan muy \nbien. ¡Tienes que demostrarles \nquién manda!", "\nAgli zombi non piace \nascoltare, ma bisogna \ndimostrargli chi comanda!", "\nЗомби намеков не понимают. \nОбъясните им наглядно, кто \nна грядке хозяин!", "", "\n좀비들은 잘 듣지를 못하는군요. \n누가 보스인지 알려줘야 겠네요!", "\nゾンビ達がいうことを聞かない。 \n誰がボスか証明しよう！", "\n僵尸的耳朵不太好使。\n你要让他看看， \n谁才是老大！")),
            }),
            // Level 22
            new Briefing(2, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_BODYGUARD, new LocalizedText("Bodyguard", "Bodyguard", "Garde", "Guardaespaldas", "Guardia del corpo", "Телохранитель", "", "호위", "ボディーガード", "保护"), new LocalizedText("\nWe need to provide cover \nfire for the carrots' escape! \nThe mission is successful if \nyou lose no more than 1 soldiers.", "\nWir müssen den Karotten \nordentlich Feuerschutz \ngeben! Wir gewinnen die Mission, \nwenn wir nicht mehr als \n1 Soldaten verlieren.", "\nVous devez couvrir la fuite \ndes carottes par le feu ! \nLa mission est réussie si vous \nne perdez pas plus de 1 soldats.", "\n¡Tenemos que cubrir a las \nzanahorias para que escapen! \nLa misión ha tenido éxito si \nno pierdes más de 1 soldados.", "\nDobbiamo supportare la fuga \ndelle carote con un massiccio \nfuoco di copertura! Per portare \na termine la missione non devi \nperdere più di 1 soldati.", "\nБегство морковок нужно \nприкрыть огнем! Операция \nудачна при потере не больше \n1 бойцов.", "", "\n당근의 탈출을 위해 엄호사격을 \n해야 합니다! 군인을 1명 \n이상 잃지 않아야 임무에 \n성공할 수 있어요.", "\nにんじん達の脱走を防ぐ \nために援護射撃が必要だ！ \n兵士の損失を1人以内に抑えれば、\nミッション成功だ。", "\n我们需要提供掩护火力协助胡萝卜逃跑！\n不要损失超过 1 \n个士兵，任务就成功了。")),
            }),
            // Level 23
            new Briefing(2, LECTURER.FROG, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_KID_HUNGRY, new LocalizedText("Kid \nHungry", "Krötenfütterung", "Mort de \nfaim", "El hambriento", "L'affamato", "Малыш \nпроголодался", "", "배고픈 아이", "おなかをすかせ \nた子供", "饥饿的儿童"), new LocalizedText("\nTony likes to eat zombies. \nFeed him until he bursts, and \nbe sure not to let the \nzombies close to the bags!", "\nSchlemiel findet Zombies \nlecker. Füttere ihn, bis er \nplatzt – und sorg dafür, dass \ndie Zombies die Säcke \nnicht verschließen!", "\nTony aime bien manger les \nzombies. Engraisse-le jusqu'à \nce qu'il explose et veille \nà ce que les zombies ne se \nrapprochent pas des sacs !", "\nA Tony le gusta comer zombis. \nDale de comer hasta que \nexplote y asegúrate de \nque los zombis no se acercan \na las bolsas.", "\nTony adora divorare gli zombi. \nRiempilo fino a esplodere ma \nassicurati di non far \navvicinare gli zombi ai sacchi!", "\nТони любит есть зомби. Накорми \nего до отвала, и смотри, чтобы \nзомби не подобрались к мешкам!", "\n", "\n토니는 좀비를 먹는 걸 좋아해요. \n배가 터질 때까지 좀비를 먹이세요. \n좀비가 가방 가까이 \n가지 못하게 해야 하고요!", "\nトニーはゾンビだっ\nて食べそうだ。\n彼の機嫌が悪\nくなる前に食べ物をあたえ、\nゾンビをバッグに近づ\nけないようにしよう！", "\n托尼喜欢吃僵尸。\n喂他吃直到他被撑爆，\n一定别让僵尸靠近袋子！")),
            }),
            // Level 24
            new Briefing(2, LECTURER.PEPPER, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nBreak's over! \nEveryone on garden defense!", "\nDie Pause ist vorbei! \nAlle Mann zur \nGartenverteidigung!", "\nFin de la pause ! \nTout le monde en mode \ndéfense du jardin !", "\n¡Fin del descanso! \n¡Todos a defender el jardín!", "\nLa pausa è finita! \nTutti in posizione di difesa!", "\nПередышка окончена! \nВсе на защиту огорода!", "", "\n휴식 끝! 모두 정원 방어에 나서요!", "\n休憩は終わりだ！ \nディフェンスの庭の皆！", "\n休息完毕！大家准备守卫花园！")),
            }),
            // Level 25
            new Briefing(2, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BOSS_DYSON, new LocalizedText("Dyson", "Dyson", "Dyson", "Dyson", "Dyson", "Дайсон", "", "다이슨", "ダイソン", "戴森"), new LocalizedText("\nRight hook, left hook – \nhit Dyson first!", "\nRechter Haken, linker \nHaken – triff Dyson zuerst!", "\nCrochet du droit, crochet \ndu gauche - frappe \nDyson en premier !", "\nGancho de derecha, \ngancho de izquierdas... \n¡golpea a Dyson antes \nde que él lo haga!", "\nGancio destro, gancio \nsinistro... colpisci \nper primo Dyson!", "\nХук с правой, хук с левой - \nбей Дайсона первый!", "\n", "\n라이트 훅,\n 레프트 훅! \n다이슨을 먼저 때려요!", "\n右フック、左フック。\nダイソンに先手の一\n撃をくらわせろ！", "\n右勾拳，左勾拳 – \n先打击戴森啊！")),
            }),
            // Level 26
            new Briefing(2, LECTURER.SUNLOWER, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nEnraged Dyson fans demand \nseeds and ketchup!", "\nWütende Dyson-Fans fordern \nSaatgut und Ketchup!", "\nLes fans enragés de Dyson \nréclament des graines \net du ketchup !", "\n¡Los enfurecidos seguidores \nde Dyson exigen semillas y \nsalsa de tomate!", "\nI fan arrabbiati di Dyson \nchiedono semi e ketchup!", "\nВзбешенные фанаты Дайсона \nтребуют семян и кетчупа!", "\n", "\n분노한 다이슨 팬들이 \n씨앗과 케첩을 \n요구하네요!", "\n怒り狂ったダイソンの\nファンは種やケチャップを\n要求している！", "\n愤怒的戴森迷\n需要种子\n和番茄酱！")),
            }),
            // Level 27
            new Briefing(2, LECTURER.CARROT, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_AIRSTRIKE, new LocalizedText("Air \nThreat", "Bedrohung \nvon oben", "Menace \naérienne", "Amenaza \naérea", "Minaccia \naerea", "Воздушный \nудар", "", "공중 위협", "空の脅威", "空中威胁"), new LocalizedText("\nRequesting support from HQ! \nWe need reinforcements!", "\nFordere Unterstützung \nvom HQ an! Wir brauchen \nVerstärkungen!", "\nQG, envoyez des renforts ! \nIl nous faut des renforts !", "\n¡Solicitamos apoyo \ndel cuartel general! \n¡Necesitamos refuerzos!", "\nChiedo supporto dal Quartier \nGenerale! Ci servono rinforzi!", "\nЗапрашиваем поддержку базы! \nНам требуется подкрепление.", "", "\n지휘본부에서 지원 요청! \n지원병력이 필요해요!", "\n本部からの援護を要請する！ \n我々は援軍が必要だ！", "\n请求总部支援！我们需要援军！")),
            }),
            // Level 28
            new Briefing(2, LECTURER.CARROT, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.MECHANICS_SUPERWEAPON, new LocalizedText("Super weapon", "Superwaffe", "Super arme", "Superarma", "Super arma", "Супероружие", "", "슈퍼 무기", "スーパーウエポン", "超级武器"), new LocalizedText("\nThe carrots have already set \nto work – the super weapon \nwill be ours soon. \nCover them!", "\nDie Karotten haben schon mit \nder Arbeit begonnen – die \nSuperwaffe wird bald unser sein. \nGib ihnen Deckung!", "\nLes carottes se sont déjà mises \nau travail - la Super arme sera \nbientôt à nous. Couvre les !", "\nLas zanahorias ya han comenzado \na trabajar, la superarma pronto \nserá nuestra. ¡Cúbrelos!", "\nLe carote sono già entrate \nin azione e presto la super \narma sarà nostra. Coprile!", "\nМорковки уже принялись за \nдело - супероружие скоро \nбудет нашим. Прикрой их!", "", "\n당근이 벌써 작업에 \n착수했어요. \n슈퍼 무기가 곧 우리 \n손에 들어올 것이에요. \n엄호하세요!", "\nにんじん達はすでに\n仕事の準備をしている。\nスーパーウエポンはまも\nなく到着する。\n彼らを援護するんだ！", "\n胡萝卜们已经开始行动 - \n超级武器很快就是我们的了。\n掩护他们！")),
            }),
            // Level 29
            new Briefing(2, LECTURER.PEPPER, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BONUS_SEEDS_HEALTH, new LocalizedText("Defense", "Verteidigung", "Défense", "Defensa", "Difesa", "Оборона", "", "방어", "防御", "防守"), new LocalizedText("\nNow the fight will drag on. \nStand your ground!", "\nDer Kampf zieht sich \nin die Länge. Lass dich \nnicht unterkriegen!", "\nLe combat continue. \nGardez votre position !", "\nAhora la lucha se prolongará. \n¡Resiste!", "\nLa battaglia continuerà. \nMantenere le posizioni!", "\nТеперь сражение идет без \nостановки. Держитесь!", "", "\n이제 전투가 계속될 겁니다. \n자리를 지키세요!", "\n戦いは長丁場になる。\n自衛を強化しろ！", "\n现在，战斗將延長。\n要坚守阵地！")),
            }),
            // Level 30
            new Briefing(2, LECTURER.PEPPER, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BOSS_ZOMBOPOLEON, new LocalizedText("Zombopoleon", "Zombopoleon", "Zombopoléon", "Zombopoleón", "Zombopoleone", "Зомбополеон", "", "좀보폴리온", "ゾンボポーレオン", "僵尸首领"), new LocalizedText("\nEventually even great zombies \ndie... It's time to put \nZombopoleon to rest forever!", "\nAuch die größten Untoten \nerwischt es einmal... Es wird \nZeit, Zombopoleon ewige \nRuhe zu schenken!", "\nUn jour même les grands zombies \nmeurent... Il est temps de calmer \nZomboleon pour toujours !", "\nCon un poco de paciencia hasta \nlos zombis terminan muriendo... \n¡Hay que poner a Zombopoleon a \ndescansar para siempre!", "\nA volte anche i grandi zombi \nmuoiono... È arrivato il \nmomento di seppellire per sempre \nZombopoleone!", "\nКогда-нибудь и великие зомби \nумирают... Пришло время \nуспокоить Зомболеона навсегда!", "\n", "\n마침내 그 대단했던 \n좀비가 죽었군... \n이제 좀보폴레옹을 \n영원히 편히 쉬게 해주죠!", "\nついに最強のゾンビ\nまでが倒れた…\nゾンボポーレオンよ、\n安らかに眠れ！", "\n即使是了不起的僵尸\n迟早也会死...\n让僵尸首领永远\n安息吧！")),
            })
        },
        // World 3
        {
            // Level 1
            new Briefing(2, LECTURER.PEAS, LISTENER_1.CORN, LISTENER_2.PEPPER, new Lecture[]
            {
                new Lecture(DESK_OBJECT.BOSS_KING, new LocalizedText("", "", "", "", "", "", "", "", "", ""), new LocalizedText("\n", "\n", "\n", "\n", "\n", "\n", "\n", "\n", "\n", "\n")),
            }),
            // Level 2
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 3
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 4
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 5
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 6
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 7
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 8
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 9
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 10
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 11
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 12
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 13
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 14
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 15
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 16
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 17
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 18
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 19
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 20
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 21
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 22
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 23
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 24
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 25
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 26
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 27
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 28
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 29
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null),
            // Level 30
            new Briefing(0, LECTURER.NO, LISTENER_1.NO, LISTENER_2.NO, null)
        }
    };
}
