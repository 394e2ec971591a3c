-- Workers: the hired workers (2+), the skills of the hand rules and of gear 351, and the texts of
-- the worker list, a worker's details and the skill and bestiary window.

-- stuff: name, base HP STR DEX INT VIT LUK, the detail text and three idle lines.
INSERT INTO stuff (ID, name_en, name_cn, name_tw, name_jp, HP, STR, DEX, INT, VIT, LUK, detail_en, detail_cn, detail_tw, detail_jp,
 word0_en, word0_cn, word0_tw, word0_jp, word1_en, word1_cn, word1_tw, word1_jp, word2_en, word2_cn, word2_tw, word2_jp) VALUES
(2, 'Tomas', '托马斯', '托馬斯', 'トーマス', 40, 8, 5, 3, 7, 4, 'A strong smith from the hills.', '来自山里的壮实铁匠。', '來自山裡的壯實鐵匠。', '山から来た力持ちの鍛冶屋。',
 'The fire is hot today.', '今天的火很旺。', '今天的火很旺。', '今日の火は熱い。',
 'Hand me that hammer.', '把锤子递给我。', '把錘子遞給我。', 'その槌を取って。',
 'One more blade!', '再打一把剑！', '再打一把劍！', 'もう一本！'),
(3, 'Ayla', '艾拉', '艾拉', 'アイラ', 32, 4, 9, 6, 5, 6, 'Quick hands and a sharp eye.', '手快眼尖。', '手快眼尖。', '手が速く目が鋭い。',
 'Careful stitches.', '针脚要细。', '針腳要細。', '丁寧に縫おう。',
 'Almost done.', '快好了。', '快好了。', 'もうすぐ終わる。',
 'I like this leather.', '我喜欢这块皮革。', '我喜歡這塊皮革。', 'この革が好き。'),
(4, 'Bram', '布拉姆', '布拉姆', 'ブラム', 36, 6, 4, 9, 6, 3, 'Reads old books of magic.', '爱读古老的魔法书。', '愛讀古老的魔法書。', '古い魔導書を読む。',
 'The crystal hums.', '水晶在嗡嗡作响。', '水晶在嗡嗡作響。', '水晶が鳴っている。',
 'Fire, then ice.', '先火，后冰。', '先火，後冰。', '火の次は氷。',
 'Where is my book?', '我的书呢？', '我的書呢？', '本はどこだ？');

-- Skill: 0 is granted by gear 351; 201-204 are the hand rules (201 off-hand weapon, 202 keeps
-- the off hand with a two-handed weapon, 203 one blade and a free hand, 204 shield in the main hand).
INSERT INTO Skill (ID, name_en, name_cn, name_tw, name_jp, detail_en, detail_cn, detail_tw, detail_jp, exp) VALUES
(0, 'Slash', '斩击', '斬擊', 'スラッシュ', 'A quick cut.', '快速的一斩。', '快速的一斬。', '素早い一太刀。', 100),
(201, 'Dual wield', '双持', '雙持', '二刀流', 'A one-handed weapon in the off hand.', '副手可拿单手武器。', '副手可拿單手武器。', '利き手でない手に片手武器。', 300),
(202, 'Strong grip', '强握', '強握', '剛力', 'Keeps the off hand with a two-handed weapon.', '拿双手武器时副手照用。', '拿雙手武器時副手照用。', '両手武器でも片手が空く。', 300),
(203, 'Lone blade', '独刃', '獨刃', '隻刃', 'One one-handed weapon and a free hand hit harder.', '单手武器、空着副手时更强。', '單手武器、空著副手時更強。', '片手武器一本で空き手なら強い。', 300),
(204, 'Shield hand', '盾手', '盾手', '盾の手', 'A shield in the main hand.', '主手也能拿盾。', '主手也能拿盾。', '利き手でも盾を持てる。', 300);

-- Texts of the worker list, the details, the skill picker and the bestiary (400-402 are the
-- windows' own labels).
INSERT INTO Language (ID, english, chinese, tw_chinese, japanese) VALUES
(27, 'This worker has no skill to learn yet.', '这名员工还没有可学的技能。', '這名員工還沒有可學的技能。', 'この従業員にはまだ覚えるスキルがない。'),
(28, 'Mastered', '已掌握', '已掌握', '習得済み'),
(44, 'No element', '无属性', '無屬性', '無属性'),
(48, 'No gear', '无装备', '無裝備', '装備なし'),
(49, 'No skill', '无技能', '無技能', 'スキルなし'),
(50, 'This skill is already equipped.', '这个技能已经装备了。', '這個技能已經裝備了。', 'このスキルはもう装備している。'),
(56, 'Skills', '技能', '技能', 'スキル'),
(63, 'Bestiary', '图鉴', '圖鑑', '図鑑'),
(91, 'Unknown', '未知', '未知', '不明'),
(92, 'Idle', '空闲', '空閒', '待機中'),
(93, 'Attack', '攻击', '攻擊', '攻撃'),
(94, 'Defence', '防御', '防禦', '防御'),
(95, 'Support', '辅助', '輔助', '補助'),
(96, 'Special', '特殊', '特殊', '特殊'),
(102, 'Storage is full.', '仓库满了。', '倉庫滿了。', '倉庫がいっぱいだ。'),
(188, 'Call back', '叫回', '叫回', '呼び戻す'),
(189, 'Send to work', '派去工作', '派去工作', '働かせる'),
(282, 'Dragon slayer', '屠龙者', '屠龍者', 'ドラゴンスレイヤー'),
(283, 'This worker has beaten the hidden boss.', '这名员工打败过隐藏首领。', '這名員工打敗過隱藏首領。', 'この従業員は隠しボスを倒した。'),
(320, ' ATK', '攻击', '攻擊', '攻撃'),
(321, ' DEF', '防御', '防禦', '防御'),
(322, 'Physical', '物理', '物理', '物理'),
(400, 'Name', '名字', '名字', '名前'),
(401, 'Station', '工作台', '工作台', '作業台'),
(402, 'Take off', '卸下', '卸下', '外す');
