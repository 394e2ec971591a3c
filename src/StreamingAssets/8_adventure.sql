-- Adventures from the stable: location 0 (choices 0 and 1), its enemies and bosses, the skills
-- they use, and the texts of the stable's adventure view, the adventure page and the result.

-- enemy: item0..2 drop with AF.EnemyDropRate; JP is earned for beating it; magic 1..6 = fire,
-- ice, wind, earth, light, dark; SkillRate = chance of a skill in tens of percent.
INSERT INTO enemy (ID, name_en, name_cn, name_tw, name_jp, detail_en, detail_cn, detail_tw, detail_jp,
 item0, item1, item2, JP, ATK, DEF, magic, MATK, MDEF, HP, STR, DEX, INT, VIT, LUK,
 skill0, skill1, skill2, skill3, skill4, SkillRate) VALUES
(1, 'Slime', '史莱姆', '史萊姆', 'スライム', 'A soft blob of the meadow.', '草原上软软的一团。', '草原上軟軟的一團。', '草原のぷよぷよ。',
 13, 9, 14, 1, 1, 0, 0, 0, 0, 12, 3, 3, 1, 1, 2, NULL, NULL, NULL, NULL, NULL, 0),
(2, 'Wolf', '野狼', '野狼', 'オオカミ', 'Hunts in the tall grass.', '在草丛中狩猎。', '在草叢中狩獵。', '草むらで狩りをする。',
 7, 11, 10, 2, 2, 1, 0, 0, 0, 20, 4, 7, 1, 2, 3, 1, NULL, NULL, NULL, NULL, 2),
(3, 'Fire bat', '火蝙蝠', '火蝙蝠', 'ファイアバット', 'Its wings are warm.', '它的翅膀是热的。', '牠的翅膀是熱的。', '翼が温かい。',
 12, 15, 14, 2, 1, 0, 1, 2, 4, 14, 2, 9, 6, 1, 4, 401, NULL, NULL, NULL, NULL, 3),
(4, 'Goblin', '哥布林', '哥布林', 'ゴブリン', 'Steals ore from miners.', '从矿工那里偷矿石。', '從礦工那裡偷礦石。', '鉱夫から鉱石を盗む。',
 8, 2, 3, 3, 3, 2, 0, 0, 0, 24, 4, 5, 2, 3, 5, NULL, NULL, NULL, NULL, NULL, 0),
(5, 'Treant', '树人', '樹人', 'トレント', 'An old tree that walks.', '会走路的老树。', '會走路的老樹。', '歩く老木。',
 5, 6, 18, 3, 2, 3, 4, 1, 5, 30, 4, 2, 4, 5, 1, 101, NULL, NULL, NULL, NULL, 2),
(6, 'Ogre', '食人魔', '食人魔', 'オーガ', 'The meadow''s boss.', '草原的首领。', '草原的首領。', '草原のボス。',
 10, 1, 20, 10, 3, 3, 0, 0, 0, 40, 6, 4, 2, 5, 3, 1, 101, NULL, NULL, NULL, 2),
(7, 'Great slime', '巨型史莱姆', '巨型史萊姆', 'ビッグスライム', 'Many slimes made one.', '许多史莱姆合成一只。', '許多史萊姆合成一隻。', 'スライムが合体した。',
 13, 16, 19, 8, 1, 2, 2, 1, 4, 30, 4, 3, 5, 4, 4, 402, NULL, NULL, NULL, NULL, 2);

-- Advanture: ID = location*4 + choice. e0..e4 are met in order, then boss0 and boss1. m0..m2,
-- m3..m5 and m6..m13 are the three tiers of finds (AF.AdvMaterial).
INSERT INTO Advanture (ID, name_en, name_cn, name_tw, name_jp, e0, e1, e2, e3, e4, boss0, boss1,
 m0, m1, m2, m3, m4, m5, m6, m7, m8, m9, m10, m11, m12, m13) VALUES
(0, 'Green meadow', '青青草原', '青青草原', '緑の草原', 1, 2, 3, 4, 5, 6, 7, 1, 5, 13, 2, 6, 7, 3, 14, 15, 16, 17, 18, 19, 20),
(1, 'Green meadow', '青青草原', '青青草原', '緑の草原', 2, 3, 4, 5, 1, 6, 7, 4, 5, 13, 3, 8, 12, 14, 15, 16, 17, 18, 19, 20, 11);

-- Enemy skills: 401+ are spells (fomula.MagicDamageCalculat, element (ID-401)%6+1).
INSERT INTO Skill (ID, name_en, name_cn, name_tw, name_jp, detail_en, detail_cn, detail_tw, detail_jp, exp) VALUES
(401, 'Fireball', '火球', '火球', 'ファイアボール', 'A ball of fire.', '一团火球。', '一團火球。', '火の玉。', 100),
(402, 'Ice shard', '冰刺', '冰刺', 'アイスシャード', 'A shard of ice.', '一片冰刺。', '一片冰刺。', '氷のかけら。', 100);

INSERT INTO Language (ID, english, chinese, tw_chinese, japanese) VALUES
(30, 'Item', '物品', '物品', 'アイテム'),
(31, 'Choose a place for the adventure.', '请选择冒险的地点。', '請選擇冒險的地點。', '冒険の場所を選ぼう。'),
(32, 'Recall', '召回', '召回', '呼び戻す'),
(33, 'Result', '结果', '結果', '結果'),
(34, 'Victory!', '胜利！', '勝利！', '勝利！'),
(35, 'Easy', '简单', '簡單', 'やさしい'),
(36, 'Normal', '普通', '普通', 'ふつう'),
(37, 'Hard', '困难', '困難', 'むずかしい'),
(38, 'Very hard', '极难', '極難', 'とてもむずかしい'),
(39, 'BATTLE!!', '出战！！', '出戰！！', 'バトル！！'),
(40, 'No assist item', '没有辅助道具', '沒有輔助道具', '補助アイテムなし'),
(42, 'Defeated...', '战败……', '戰敗……', '敗北…'),
(73, 'Items found:', '获得的物品：', '獲得的物品：', '手に入れたアイテム：'),
(76, ' learned ', '学会了', '學會了', 'が覚えた：'),
(77, 'New skill', '新技能', '新技能', '新しいスキル'),
(187, 'Defeated... nothing was brought back.', '战败……什么也没带回来。', '戰敗……什麼也沒帶回來。', '敗北…何も持ち帰れなかった。'),
(274, ' is back from the adventure.', '冒险归来了。', '冒險歸來了。', 'が冒険から戻った。');

-- Tips the adventure page shows at random (tutorial 35-58).
INSERT INTO tutorial (ID, english, chinese, tw_chinese, japanese) VALUES
(35, 'Space switches between the shop and the adventures.', '空格键在商店和冒险之间切换。', '空白鍵在商店和冒險之間切換。', 'スペースでお店と冒険を切り替え。'),
(36, 'Click a stable to watch its adventure.', '点击马厩可以观看冒险。', '點擊馬廄可以觀看冒險。', '厩舎をクリックで冒険を見る。'),
(37, 'Recall brings a worker home early.', '召回能让员工提前回家。', '召回能讓員工提前回家。', '呼び戻すと早く帰ってくる。'),
(38, 'A defeat loses what was found.', '战败会失去找到的东西。', '戰敗會失去找到的東西。', '負けると見つけた物を失う。'),
(39, 'A better stable keeps some finds after a defeat.', '更好的马厩在战败后能保住一些收获。', '更好的馬廄在戰敗後能保住一些收穫。', '良い厩舎なら負けても少し残る。'),
(40, 'An assist item heals once when HP runs low.', '辅助道具在体力不足时恢复一次。', '輔助道具在體力不足時恢復一次。', '補助アイテムはHPが減ると一度回復する。'),
(41, 'Beaten enemies give JP.', '打败敌人会获得JP。', '打敗敵人會獲得JP。', '敵を倒すとJPが入る。'),
(42, 'Equipped gear turns JP into growth.', '装备会把JP变成成长。', '裝備會把JP變成成長。', '装備がJPを成長に変える。'),
(43, 'Mines, trees and chests hide materials.', '矿、树和宝箱里藏着材料。', '礦、樹和寶箱裡藏著材料。', '鉱山、木、宝箱に素材がある。'),
(44, 'Enemies sometimes drop rare materials.', '敌人有时会掉落稀有材料。', '敵人有時會掉落稀有材料。', '敵は時々珍しい素材を落とす。'),
(45, 'Met enemies appear in the bestiary.', '遇到的敌人会出现在图鉴里。', '遇到的敵人會出現在圖鑑裡。', '出会った敵は図鑑に載る。'),
(46, 'Bosses wait at the end of each place.', '每个地点的尽头都有首领。', '每個地點的盡頭都有首領。', '各地の奥にボスがいる。'),
(47, 'A high DEX dodges more blows.', '灵巧高的人更容易闪避。', '靈巧高的人更容易閃避。', '器用が高いとよく避ける。'),
(48, 'LUK brings critical blows.', '幸运会带来暴击。', '幸運會帶來暴擊。', '運が会心の一撃を呼ぶ。'),
(49, 'VIT softens every blow.', '耐力能减轻每次攻击。', '耐力能減輕每次攻擊。', '体力が攻撃を和らげる。'),
(50, 'An element hurts its opposite twice as much.', '属性对相克属性造成双倍伤害。', '屬性對相剋屬性造成雙倍傷害。', '属性は反対の属性に二倍効く。'),
(51, 'A guard doubles defence for a turn.', '格挡能让防御翻倍一回合。', '格擋能讓防禦翻倍一回合。', 'ガードで一回防御が二倍になる。'),
(52, 'Harder choices open as you play.', '玩下去会开启更难的选择。', '玩下去會開啟更難的選擇。', '遊ぶほど難しい選択が開く。'),
(53, 'Four stables can adventure at once.', '四个马厩可以同时冒险。', '四個馬廄可以同時冒險。', '四つの厩舎が同時に冒険できる。'),
(54, 'The shop keeps working during adventures.', '冒险时商店照常营业。', '冒險時商店照常營業。', '冒険中もお店は営業中。'),
(55, 'Upgrade the stable for better rewards.', '升级马厩获得更好的奖励。', '升級馬廄獲得更好的獎勵。', '厩舎を強化すると報酬が良くなる。'),
(56, 'Materials from adventures feed the furnace.', '冒险带回的材料可以给熔炉用。', '冒險帶回的材料可以給熔爐用。', '冒険の素材は炉で使える。'),
(57, 'Skills are learned with JP.', '技能靠JP学会。', '技能靠JP學會。', 'スキルはJPで覚える。'),
(58, 'Missions can open new adventures.', '任务可以开启新的冒险。', '任務可以開啟新的冒險。', '依頼で新しい冒険が開く。');
